/*
 * Plain record of one touch: its id, start position and a time.
 */
using UnityEngine;

public class Toucher
{
    public int touchId;
    public Vector2 startPosition;
    public float nowtime;
}
