/*
 * Holds a single public target alpha value and has no behaviour of its own.
 */
using UnityEngine;

public class FadeToThisAlpha : MonoBehaviour
{
    public float ToAlpha;
}
