/*
 * Empty component: it declares no fields or methods.
 */
using System;
using UnityEngine;

[Serializable]
public class NewBehaviourScript : MonoBehaviour
{
}
