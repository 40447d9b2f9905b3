/*
 * When a collider tagged playercar enters this trigger, one object tagged end_huddles is destroyed
 * and the collider's name is logged.
 */
using UnityEngine;

public class HuddlesDestroy : MonoBehaviour {

    void Start() {
    }

    void Update() {
    }
    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.transform.tag == "playercar") {
            Destroy(GameObject.FindWithTag("end_huddles"));
            print("huddles Destroy");
            print(coll.transform.name);
        }
    }
    void OnTriggerExit2D(Collider2D coll) {

    }
}
