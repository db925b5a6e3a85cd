/*
 * Fever-time camera that adds nothing to the base game camera.
 */
using UnityEngine;

public class FeverTimeCamera : BaseGameCamera 
{
}
