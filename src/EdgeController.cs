/*
 * Ends a run when the bottom collider's CollisionRegister reports a collision: Start sets a
 * callback that dispatches a game-over result, then a crash over-type. Builder spawns the object
 * from a prefab, and SetTarget sets its height.
 */
using UnityEngine;

public class EdgeController : MonoBehaviour {

	public Collider m_bottom;
	private CollisionRegister m_bottomRegister;


	public GameObject m_target;


	// Use this for initialization
	void Start () {
		m_bottomRegister = CollisionRegister.Builder (m_bottom.gameObject);
		m_bottomRegister.m_callBackCollision = OnCollisionRegister;
	}

	public static EdgeController Builder(){
		GameObject barrierRoot = Instantiate (ResourcesManager.Load<GameObject>("Prefab/Game/EdgeController/EdgeController")) as GameObject;
		var barrierController = barrierRoot.GetComponent<EdgeController>();
		return barrierController;
	}


	public void OnCollisionRegister(UnityEngine.Collision collision){
		Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventID.GAME_RESULT, GameType.OVER));  
		Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventID.OVER_TYPE, OverType.CRASH_OVER));  
	}


	public void SetTarget(GameObject target){
		m_target = target;
		// Copies only the target's y, with x and z pinned to 0, and only at call time.
		this.transform.position = new Vector3 (0f, m_target.transform.position.y, 0f);
	}


	public void DestroyLocal(){
		Destroy (gameObject);
	}

}
