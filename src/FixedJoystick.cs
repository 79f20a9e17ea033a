/*
 * A joystick with no overrides; all of its behaviour comes from the Joystick base class.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{

}
