/*
 * Reveals items as they pass through this trigger: a collider whose parent is named Roller has its
 * first child shown and its TweenAlpha played forward on entry, then hidden and reversed on exit.
 */
using UnityEngine;
using System.Collections.Generic;


public class ShowDetails : MonoBehaviour {

	public GameObject _DetailsBlackFury;
	public List<GameObject> _blursObject = new List<GameObject>();
	public TweenAlpha _ta;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider coll)
	{ 
		// Root objects have no parent, so the null check must come before the name is read.
		if (coll.transform.parent != null && coll.transform.parent.name == "Roller") {
			
			coll.transform.GetChild (0).gameObject.SetActive (true);
			coll.gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		}
	
	}
	void OnTriggerExit(Collider coll)
	{ 
		if (coll.transform.parent != null && coll.transform.parent.name == "Roller") {

			coll.transform.GetChild (0).gameObject.SetActive (false);
			coll.gameObject.GetComponent<TweenAlpha> ().PlayReverse ();
		}
	}



}
