/*
 * Wraps an event for zero, one or two arguments, pairing a private delegate with a HashSet of the
 * same handlers so that a handler is subscribed at most once. Add and remove change both together,
 * so the set's count matches the delegate's handlers, and Invoke calls the delegate. ClearDelegate
 * resets both. The one-argument version logs warnings on duplicate adds and unknown removes, the
 * two-argument version only on duplicate adds, and the zero-argument version never logs.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Event wrapper that manually keeps track of listeners and adds/removes them that way,
/// so that a single event handler is never subscribed twice.
/// </summary>
public class SafeEvent<T1, T2>
{
	private event Action<T1, T2> _onEvent;
	/// <summary>
	/// HashSet uses delegate equality, so the same method on the same target counts as a duplicate
	/// even when passed as a new delegate instance.
	/// </summary>
	private HashSet<Action<T1, T2>> _listeners = new HashSet<Action<T1, T2>>();
	
	public int GetListenerCount()
	{
		return _listeners.Count;
	}

	public void AddListener(Action<T1, T2> listener)
	{
		if (!_listeners.Contains(listener)) // Ensure we do not subscribe twice.
		{
			_onEvent += listener;
			_listeners.Add(listener);
		}
		else
		{
			Debug.LogWarning(WarningMessage_ListenerExists);
		}
	}
	
	public void RemoveListener(Action<T1, T2> listener)
	{
		// An unknown listener is ignored without a warning, so the delegate is never asked to
		// remove it.
		if (_listeners.Contains(listener))
		{
			_onEvent -= listener;
			_listeners.Remove(listener);
		}
	}
	
	public void Invoke(T1 parameter1, T2 parameter2)
	{
		// The delegate is null when no handlers remain.
		if(this._onEvent != null)
		{
			_onEvent(parameter1, parameter2);
		}
	}
	
	public void ClearDelegate()
	{
		// Both are cleared so the count and the duplicate checks don't report handlers the
		// delegate no longer holds.
		_onEvent = null;
		_listeners.Clear();
	}
	
	private const string WarningMessage_ListenerExists = "Prevented adding duplicate listener.";
	private const string WarningMessage_ListenerDoesNotExist = "Prevented removing non-existant listener.";
	private const string WarningMessage_EmptyEventInvoke = "No events subscribed to invoke event.";
}

public class SafeEvent<T>
{
	public SafeEvent()
	{
	}

	private event Action<T> _onEvent;
	private HashSet<Action<T>> _listeners = new HashSet<Action<T>>();

	public int GetListenerCount()
	{
		return _listeners.Count;
	}

	public bool IsEmpty()
	{
		return GetListenerCount() == 0;
	}

	public void AddListener(Action<T> listener)
	{
		if (!_listeners.Contains(listener)) // Ensure we do not subscribe twice.
		{
			_onEvent += listener;
			_listeners.Add(listener);
		}
		else
		{
			Debug.LogWarning(WarningMessage_ListenerExists);
		}
	}

	public void RemoveListener(Action<T> listener)
	{
		if (_listeners.Contains(listener))
		{
			_onEvent -= listener;
			_listeners.Remove(listener);
		}
		else
		{
			// Note: We do not try to unsubscribe if listener is not already subscribed.
			Debug.LogWarning(WarningMessage_ListenerDoesNotExist);
		}
	}

	public void Invoke(T parameter)
	{
		// Also checks the set, so invoking does nothing whenever the tracked list is empty.
		if (this._onEvent != null && !IsEmpty())
		{
			_onEvent(parameter);
		}
	}

	public void ClearDelegate()
	{
		_onEvent = null;
		_listeners.Clear();
	}

	private const string WarningMessage_ListenerExists = "Prevented adding duplicate listener.";
	private const string WarningMessage_ListenerDoesNotExist = "Prevented removing non-existant listener.";
	private const string WarningMessage_EmptyEventInvoke = "No events subscribed to invoke event.";
}

public class SafeEvent
{

	public const bool IsWritingSpawningMessages = false;

	public SafeEvent()
	{
	}

	private event Action _onEvent;
	private HashSet<Action> _listeners = new HashSet<Action>();
	
	public int GetListenerCount()
	{
		return _listeners.Count;
	}
	
	public bool HasListener(Action listener)
	{
		return _listeners.Contains(listener);
	}
	
	public void AddListener(Action listener)
	{
		// A duplicate add is ignored without logging.
		if (!_listeners.Contains(listener)) // Ensure we do not subscribe twice.
		{
			_onEvent += listener;
			_listeners.Add(listener);
		}
	}
	
	public void RemoveListener(Action listener)
	{
		if (_listeners.Contains(listener))
		{
			_onEvent -= listener;
			_listeners.Remove(listener);
		}
	}
	
	public void Invoke()
	{
		if (this._onEvent != null)
		{
			_onEvent();
		}
	}
	
	public void ClearDelegate()
	{
		// Resets the delegate and the set together, as in the other two wrappers.
		_onEvent = null;
		_listeners.Clear();
	}
	
	private const string WarningMessage_ListenerExists = "Prevented adding duplicate listener.";
	private const string WarningMessage_ListenerDoesNotExist = "Prevented removing non-existant listener.";
	private const string WarningMessage_EmptyEventInvoke = "No events subscribed to invoke event.";
}
