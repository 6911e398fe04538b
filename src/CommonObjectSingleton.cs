/*
 * Component holding a main camera reference that is assigned in the Inspector.
 */
using UnityEngine;

public class CommonObjectSingleton : SingletonMonoBehaviour<CommonObjectSingleton>
{
	[Header("--カメラ")]
	public Camera m_MainCamera;
}
