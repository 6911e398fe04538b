using UnityEngine;

/// <summary>
/// Holds at most one copy of m_Prefab at a time. Each getter creates the copy only when none exists
/// yet, so repeated calls return the same Transform.
/// </summary>
public class InstantiatePrefab : MonoBehaviour
{
	public Transform m_Prefab;

	private Transform instance; //instanitated gameObject

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform GetOrCreateWorldInstance()
	{
		// Unity's overloaded null check is also true after the copy has been destroyed. The next
		// call then builds a fresh copy instead of returning the dead one.
		if (instance == null) {
			CreateWorldInstance ();
		}
		return instance;
	}

	//Instantiate Prefab keeping its world position
	private void RespawnWorldInstance()
	{
		// Every creator method overwrites instance without destroying the previous copy, so the
		// getters call them only when instance is null.
		instance = Instantiate (m_Prefab);

		// Passing true keeps the copy's world position, rotation and scale. Unity adjusts its
		// local values to make up for this node's transform.
		instance.SetParent (transform,true);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform GetOrSpawnInstance()
	{
		if (instance == null) {
			SpawnWorldInstance ();
		}
		return instance;
	}

	//Instantiate Prefab keeping its world position
	private void RespawnWorldChild()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,true);
	}

	//Instantiate Prefab with its local position under the parent
	private void CreateLocalChildAlt()
	{
		instance = Instantiate (m_Prefab);

		// Passing false keeps the prefab's local values, so the copy lands relative to this node.
		// For example, a prefab at (1,0,0) ends up one unit along this node's x axis.
		instance.SetParent (transform,false);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance for type T in component
	/// </summary>
	public T GetInstance<T>() where T: Component
	{
		// This goes through GetInstance, so it may create the copy relative to this node. It
		// returns null when the copy has no component of type T.
		return GetInstance ().GetComponent<T>();
	}

	//Instantiate Prefab keeping its world position
	private void CloneAsWorldChild()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,true);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform GetOrBuildChild()
	{
		if (instance == null) {
			BuildWorldChild ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform GetOrRespawnChild()
	{
		if (instance == null) {
			RespawnWorldChild ();
		}
		return instance;
	}

	//Instantiate Prefab keeping its world position
	private void CreateWorldInstance()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,true);
	}

	//Instantiate Prefab keeping its world position
	private void BuildWorldChild()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,true);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform FetchInstanceOrSpawn()
	{
		if (instance == null) {
			SpawnWorldInstance ();
		}
		return instance;
	}

	//Instantiate Prefab keeping its world position
	private void CreateChildAlt()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,true);
	}

	//Instantiate Prefab with its local position under the parent
	private void InstantiateLocal()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,false);
	}

	//Instantiate Prefab with its local position under the parent
	private void CloneLocalChild()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,false);
	}

	//Instantiate Prefab with its local position under the parent
	private void CopyLocalChildAlt()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,false);
	}

	//Instantiate Prefab with its local position under the parent
	private void BuildLocalChild()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,false);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform FetchChildOrBuild()
	{
		if (instance == null) {
			BuildWorldChild ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform FetchInstanceWorld()
	{
		if (instance == null) {
			SpawnWorldInstance ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// </summary>
	private void Start()
	{
		// This creates the copy on the first frame relative to this node, unless a getter already
		// made one earlier, for example from another component's Awake. After this, every getter
		// returns this copy, whatever placement its own creator method uses.
		if (instance == null) {
			InstantiateLocal ();
		}
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ResolveLocalInstance()
	{
		// The placement only applies when this call is the one that creates the copy. If a copy
		// already exists, it is returned as it was placed.
		if (instance == null) {
			InstantiateLocal ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ResolveWorldChild()
	{
		if (instance == null) {
			AttachWorldChild ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ResolveChildCopy()
	{
		if (instance == null) {
			AttachWorldChild ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ResolveLocalChild()
	{
		if (instance == null) {
			AttachLocalChild ();
		}
		return instance;
	}

	//Instantiate Prefab with its local position under the parent
	private void AttachLocalChild()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,false);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ResolveLocalCopy()
	{
		if (instance == null) {
			CopyLocalChild ();
		}
		return instance;
	}

	//Instantiate Prefab keeping its world position
	private void CreateWorldInstanceAlt()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,true);
	}

	//Instantiate Prefab with its local position under the parent
	private void CopyLocalChild()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,false);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainCloneChild()
	{
		if (instance == null) {
			CloneLocalChild ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainRespawnChild()
	{
		if (instance == null) {
			RespawnWorldChild ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainWorldChild()
	{
		if (instance == null) {
			AttachWorldChild ();
		}
		return instance;
	}

	//Instantiate Prefab keeping its world position
	private void AttachWorldChild()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,true);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainCloneAsChild()
	{
		if (instance == null) {
			CloneAsWorldChild ();
		}
		return instance;
	}

	//Instantiate Prefab keeping its world position
	private void SpawnWorldInstance()
	{
		instance = Instantiate (m_Prefab);

		instance.SetParent (transform,true);
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainChildAlt()
	{
		if (instance == null) {
			CreateChildAlt ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainLocalChildAlt()
	{
		if (instance == null) {
			CreateLocalChildAlt ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainLocalBuilt()
	{
		if (instance == null) {
			BuildLocalChild ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainLocalCopyAlt()
	{
		if (instance == null) {
			CopyLocalChildAlt ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainWorldInstanceAlt()
	{
		if (instance == null) {
			CreateWorldInstanceAlt ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform GetInstance()
	{
		// This shares the relative placement with Start and with GetInstance<T>, so whichever of
		// them runs first decides where the copy sits.
		if (instance == null) {
			InstantiateLocal ();
		}
		return instance;
	}

	/// <summary>
	/// Instantiate Prefab only if null
	/// 
	/// Returns instance
	/// </summary>
	public Transform ObtainLocalRespawn()
	{
		if (instance == null) {
			RespawnWorldInstance ();
		}
		return instance;
	}
}
