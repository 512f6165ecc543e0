/*
 * Keeps one scene-persistent instance of itself and offers static helpers that report the local
 * peer's role through Unity's legacy Network API. The queries read Network.connections and
 * Network.peerType when called, so they reflect the connection state at that moment. All three
 * Instantiate overloads end in the four-argument version, which creates the copy with
 * GameObject.Instantiate.
 */
using UnityEngine;

public class BRIRIBEXNetwork : MonoBehaviour
{
	# region singleton
	private static BRIRIBEXNetwork g_sharedInstance = null;
	public static BRIRIBEXNetwork sharedInstance
	{
		get { return g_sharedInstance; }
	}
	#endregion
	
	public enum BRIRIBEXNetworkTargets
	{
		All,
		Others,
		Host,
		AllBuffered,
		OthersBuffered
	} 

	#region unity events
	void Awake()
	{
		// Only the first instance to wake becomes shared, and later instances leave the reference
		// unchanged.
		if(null == g_sharedInstance)
		{
			g_sharedInstance = this;
			DontDestroyOnLoad(g_sharedInstance);
		}
	}
	#endregion

	#region network stuff
	/// <summary>
	/// Checks run in order: with no connections every caller counts as host, so offline play
	/// behaves as host, then any non-client peer, then a server peer type.
	/// </summary>
	public static bool isHost()
	{
		bool ret = false;
		
		if(0 == Network.connections.Length)
		{
			ret = true;//standalone
		}
		else if(false == Network.isClient)
		{
			ret = true;//server
		}
		else if(NetworkPeerType.Server == Network.peerType)
		{
			ret = true;//host (running server and client)
		}
		
		return ret;
	}
	
	public static bool isConnectedToNetwork()
	{
		bool ret = false;//not connected
		// Any peer type other than client or server gives false.
		if(NetworkPeerType.Client == Network.peerType || NetworkPeerType.Server == Network.peerType)
		{
			ret = true;
		}
		
		return ret;
	}

	public static bool isNetworkViewOwner(GameObject a_gameObject)
	{
		bool ret = false;
		
		// When not connected this returns false, even if the object has a NetworkView.
		if(NetworkPeerType.Client == Network.peerType || NetworkPeerType.Server == Network.peerType)
		{
			NetworkView network_view_cmp = a_gameObject.GetComponent<NetworkView>();
			if(network_view_cmp && network_view_cmp.isMine)
			{
				ret = true;
			}
		}
		
		return ret;
	}
	
	public static Transform Instantiate(Transform a_prefab, Vector3 a_position, Quaternion a_rotation)
	{
		// Uses group 0 and returns the transform of the new copy.
		return BRIRIBEXNetwork.Instantiate(a_prefab.gameObject, a_position, a_rotation, 0).transform;
	}
	
	public static GameObject Instantiate(GameObject a_prefab, Vector3 a_position, Quaternion a_rotation)
	{
		return BRIRIBEXNetwork.Instantiate(a_prefab, a_position, a_rotation, 0);
	}
	
	public static GameObject Instantiate(GameObject a_prefab, Vector3 a_position, Quaternion a_rotation,int a_group)
	{
		GameObject ret = null;
		
		ret = GameObject.Instantiate(a_prefab, a_position, a_rotation) as GameObject;
		
		return ret;
	}
	
	public static void Destroy(GameObject a_gameObject)
	{
		GameObject.Destroy(a_gameObject);
	}
	#endregion
}
