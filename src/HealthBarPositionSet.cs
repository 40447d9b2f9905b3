/*
 * Keeps a health bar above its parent each frame, with zero rotation, at a height offset chosen by
 * the root object's tag.
 */
using UnityEngine;

public class HealthBarPositionSet : MonoBehaviour {
    Vector3 vec;
    Quaternion vec_rotation;
    // Use this for initialization
    void Start() {
        vec = transform.position;
        vec_rotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    // Update is called once per frame
    void Update() {
        vec.x = transform.parent.position.x;
        // The offsets are 0.75 for Big, 0.7 for Hulk, 0.5 for Tall or Normal and 1 for car. Any
        // other tag keeps the last y, which starts as the bar's own position from Start.
        if (transform.root.tag == "Big_StickMan") {

            vec.y = transform.parent.position.y + 0.75f;
        }
        if (transform.root.tag == "Hulk_StickMan") {

            vec.y = transform.parent.position.y + 0.7f;
        }
        if (transform.root.tag == "Tall_StickMan" || transform.root.tag == "Normal_StickMan") {
            vec.y = transform.parent.position.y + 0.5f;
        }
        if (transform.root.tag == "car") {

            vec.y = transform.parent.position.y + 1;
        }
        transform.gameObject.GetComponent<RectTransform>().position = vec;
        // Zeroing x, y and z keeps w at 1 from Euler(0,0,0), so the bar stays upright even when
        // the parent rotates.
        vec_rotation.x = 0;
        vec_rotation.y = 0;
        vec_rotation.z = 0;
        transform.gameObject.GetComponent<RectTransform>().rotation = vec_rotation;
    }
}
