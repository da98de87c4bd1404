/*
 * UnityEvent whose listeners each receive three float arguments.
 */
using UnityEngine;
using UnityEngine.Events;

#pragma warning disable 0618

public class HSVChangedEvent : UnityEvent<float, float, float> { }
