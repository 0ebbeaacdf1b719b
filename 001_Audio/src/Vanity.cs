/*
 * Serializable vanity entry whose only data is a paint price, zero by default.
 */
using UnityEngine;
using System;

[Serializable]
public class Vanity
{
    public int paint_price = 0;
}
