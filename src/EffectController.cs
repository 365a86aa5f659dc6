using UnityEngine;
using System.Collections.Generic;

public class EffectController : MonoBehaviour {

	/// <summary>
	/// One shared instance; Builder creates the GameObject only on the first call.
	/// </summary>
	private static EffectController m_effectController;
	public Dictionary<string,GameObject> m_effects = new Dictionary<string,GameObject>();

	public EffectController() {

	}

	/// <summary>
	/// Builder EffectController gameObject and add component EffectController
	/// </summary>
	/// <returns>The builder.</returns>
	public static EffectController Builder(){
		if(m_effectController==null){
			// Created with AddComponent, not with new; the constructor above is never the way to
			// get a working component.
			m_effectController = new GameObject("EffectController").AddComponent<EffectController>();
		}
		return m_effectController;
	}

	/// <summary>
	/// add effect in hierarchy by name
	/// </summary>
	/// <param name="name">Name.</param>
	public void AddEffect(string name,bool active = false){
		GameObject obj = Instantiate (ResourcesManager.Load<GameObject>("Prefab/Effect/"+name),transform.position, Quaternion.identity) as GameObject;  
		if(!active){
			// An effect added as active keeps no parent; inactive ones are stored under this
			// controller.
			obj.transform.parent = transform;
		}
		// Dictionary.Add throws if an effect with that name is already pooled, so each name may be
		// added only once.
		m_effects.Add (name, obj);
		obj.SetActive (active);
	}

	/// <summary>
	/// get effect  by name
	/// </summary>
	/// <param name="name">Name.</param>
	public GameObject GetEffectByName(string name){
		if (m_effects.ContainsKey (name)) {
			return m_effects [name];
		}
		return null;
	}

	/// <summary>
	/// to active effect  by name
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="active">If set to <c>true</c> active.</param>
	public GameObject ActiveEffect(string name,bool active,Vector3 position,Quaternion rotation,Transform parent = null){
		var effect = GetEffectByName (name);
		if (effect != null) {
			effect.transform.position = position;
			effect.transform.rotation = rotation;
			if (parent != null) {
				// With no parent given, the effect keeps whatever parent it had last.
				effect.transform.parent = parent;
			}
			effect.SetActive (active);
			if (active) {
				ParticleSystemTool.Play (effect);		
			}else{
				// Turning an effect off moves it back under the controller at its origin, so it is
				// ready for the next use.
				effect.transform.parent = transform;
				effect.transform.localPosition = Vector3.zero;
			}
		}
		return effect;
	}

	public GameObject ActiveEffect(string name,bool active){
		var effect = GetEffectByName (name);
		if (effect != null) {
			effect.SetActive (active);
			if (active) {
				ParticleSystemTool.Play (effect);		
			}else{
				effect.transform.parent = transform;
				effect.transform.localPosition = Vector3.zero;
			}
		}
		return effect;
	}

	/// <summary>
	/// close all effect
	/// </summary>
	public void CloseAllEffect(){
		foreach (var effect in m_effects) {
			if(effect.Value!=null){
				effect.Value.SetActive(false);
				effect.Value.transform.parent = transform;
				effect.Value.transform.localPosition = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// remove effect by name
	/// </summary>
	/// <param name="name">Name.</param>
	public void RemoveEffect(string name){
		if (m_effects.ContainsKey (name)) {
			// Destroy takes effect at the end of the frame, but the name is free at once, so it
			// can be added again straight away.
			Destroy (m_effects [name]);
			m_effects.Remove (name);
		}
	}
}
