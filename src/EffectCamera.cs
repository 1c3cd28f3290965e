/*
 * Pulses the bloom intensity of this camera's BloomAndFlares effect back and forth between
 * MinBloom and MaxBloom for as long as the object lives, using a coroutine started in Start.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class EffectCamera : MonoBehaviour {
    
    public BloomAndFlares bloom;
    public float BloomSpeed = 5;
    public float MinBloom = 1.7f;
    public float MaxBloom = 7.5f;
    
    private void Awake()
    {
        bloom = GetComponent<BloomAndFlares>();
    }

	private void Start () {
        StartCoroutine("Bloom");
	}
    
    private IEnumerator Bloom()
    {
        bloom.bloomIntensity = 1;
        bool forward = true;
        while (true)
        {
            bloom.bloomIntensity = Mathf.Lerp(bloom.bloomIntensity, forward ? MaxBloom : MinBloom, BloomSpeed * Time.deltaTime);
            if (forward)
            {
                // Lerp only approaches its target, so the direction flips once the intensity is
                // within 0.1 of it rather than on reaching it exactly.
                if (MaxBloom - bloom.bloomIntensity < .1f)
                    forward = false;
            }
            else
            {
                if (bloom.bloomIntensity - MinBloom < .1f)
                    forward = true;
            }

            yield return null;
        }
    }
}
