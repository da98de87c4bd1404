using UnityEngine;
using UnityEngine.Events;

#pragma warning disable 0618

/// <summary>
/// Concrete subclass so the generic UnityEvent can be serialized for the Inspector.
/// </summary>
[System.Serializable]
/// <summary>
/// Event for Color Change
/// </summary>
public class ColorChangedEvent : UnityEvent<Color> { }
