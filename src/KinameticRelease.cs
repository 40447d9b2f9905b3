/*
 * Turns the kinematic Rigidbody2D bodies of this object and its children dynamic, so they fall
 * under physics. Separate one-shot guards cover a hit release and a box release. For a
 * Normal_StickMan it can also play the child TweenColor tweens once. The static all_hitting_count
 * counts hit releases across all instances.
 */
using UnityEngine;

public class KinameticRelease : MonoBehaviour {
    public Rigidbody2D[] _rbs;
    public bool _functionON;
    public bool _BoxReleasingON;
    public static int all_hitting_count;
    public SpriteRenderer[] _sprt;
    public bool colorRed;
    public TweenColor[] _tweencolor;
    public TweenPosition _tweenPosition;
    public bool _isTweenDeactive;
    // Use this for initialization
    void Start() {
        // The count is static and is reset by every instance's Start, so it covers hit releases
        // since the last instance started.
        all_hitting_count = 0;
        _functionON = true;
        _BoxReleasingON = true;
        colorRed = true;
        _isTweenDeactive = false;
        _rbs = gameObject.GetComponentsInChildren<Rigidbody2D>();
        if (transform.gameObject.tag == "Normal_StickMan") {
            _tweencolor = gameObject.GetComponentsInChildren<TweenColor>();
        }
        // Only objects carrying a TweenPosition set this, and that tween is disabled on a hit
        // release so it no longer moves the released body.
        if (transform.gameObject.GetComponent<TweenPosition>() != null)
        {
            _isTweenDeactive = true;

            _tweenPosition = transform.gameObject.GetComponent<TweenPosition>();
        }
    }

    // Update is called once per frame
    void Update() {
    }
    public void OnRealisingKinametic() {
        if (_functionON) {
            _functionON = false;
            // _functionON is cleared just above, so each instance adds at most one to the shared
            // count.
            all_hitting_count++;
            foreach (Rigidbody2D _rbsNew in _rbs) {
                _rbsNew.isKinematic = false;
            }
            print("all hitting stickman" + "===" + all_hitting_count);

            if (_isTweenDeactive) {
                _tweenPosition.enabled = false;
            }
        }
    }
    public void KinamaticReleaseOnBox() {
        if (_BoxReleasingON) {
            _BoxReleasingON = false;
            foreach (Rigidbody2D _rbsNew in _rbs) {
                _rbsNew.isKinematic = false;
            }
        }
    }
    public void normalStickmanColorRed() {
        if (colorRed) {
            colorRed = false;

            foreach (TweenColor _tweencolorNew in _tweencolor) {
                // Each child tween gets a random duration between 0.5 and 1 second, so the parts
                // change color out of step.
                _tweencolorNew.duration = Random.Range(.5f, 1f);
                _tweencolorNew.PlayForward();
            }
        }
    }
}
