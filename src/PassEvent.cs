/*
 * A MapEventBase subclass that adds no members of its own.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PassEvent :MapEventBase
{
	
}
