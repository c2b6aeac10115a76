/*
 * On Awake, puts the InitLoading prefab under this object and registers the TeleportationFlow in
 * the JoinFlow; when JoinFlow raises OnJoin, AfterTeleport is sent to this GameObject's
 * components.
 */
using UnityEngine;

[RequireComponent(typeof(TeleportationFlow))]
[RequireComponent(typeof(JoinFlow))]
public class UITeleportation:MonoBehaviour 
{
	void Awake()
	{
		Object _oPrefab = Resources.Load("Teleportation/InitLoading");
		GameObject _OLoading = Instantiate(_oPrefab) as GameObject;
		_OLoading.transform.parent = transform;
			
		JoinFlow mJoinFlow = GetComponent<JoinFlow>();
		// RequireComponent normally adds both flows, so these checks only matter if they are
		// absent.
		if( mJoinFlow == null ){
			mJoinFlow = gameObject.AddComponent<JoinFlow>();
		}

		TeleportationFlow mLoadFlow = GetComponent<TeleportationFlow>();
		if (mLoadFlow == null) {
			mLoadFlow = gameObject.AddComponent<TeleportationFlow>();
		}
		mJoinFlow.Flows.Add(mLoadFlow);
		
		mJoinFlow.OnJoin += OnJoin;
	}
	
	void OnJoin()
	{
		// DontRequireReceiver keeps this silent when no component defines AfterTeleport.
		SendMessage("AfterTeleport", SendMessageOptions.DontRequireReceiver);
	}
	
}
