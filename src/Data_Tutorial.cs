/*
 * Declares an empty Unity component with no fields or behavior.
 */
using System.Xml.Serialization;
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using UnityEngine.Events;

public class Data_Tutorial : MonoBehaviour
{
}
