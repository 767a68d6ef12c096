/*
 * Light event phases (enter, stay and exit) and the callback that receives the light and the
 * object in it.
 */
using UnityEngine;

public enum LightEventListenerType { OnEnter, OnStay, OnExit };

public delegate void Light2DEvent(Light2D lightObject, GameObject objectInLight);
