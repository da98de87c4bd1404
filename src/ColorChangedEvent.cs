/*
 * Serializable UnityEvent that passes a single Color to its listeners.
 */
using UnityEngine;
using UnityEngine.Events;

#pragma warning disable 0618

[System.Serializable]
public class ColorChangedEvent : UnityEvent<Color> { }
