/*
 * An empty MonoBehaviour subclass that Lua knows only as a type.
 */
using UnityEngine;

public class DoTween : MonoBehaviour
{
}
