/*
 * Serializable record shaped like Vanity: a single paint price that defaults to zero.
 */
using UnityEngine;
using System;

[Serializable]
public class VanityIF
{
    public int paint_price = 0;
}
