using UnityEngine;

/// <summary>
/// お手軽にシングルトンを作りたいとき(CRIのオブジェクト内で)
/// </summary>
public class CriObjectSingleton : SingletonMonoBehaviour<CriObjectSingleton>
{
}
