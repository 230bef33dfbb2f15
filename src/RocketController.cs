/*
 * Declares a script type that has no fields and no behavior.
 */
using UnityEngine;

public class RocketController : MonoBehaviour
{
}
