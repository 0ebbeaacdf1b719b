/*
 * Plain x and y floats that Unity can serialize, convertible to Vector2.
 */
using System;
using UnityEngine;

[Serializable]
public class Vector2Serializable
{
    public float x;
    public float y;

    public Vector2 ToVector2(){ return new Vector2(x, y); }
}
