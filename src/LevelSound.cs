/*
 * Runs a paged level-select screen. The pages sit side by side on _movingObject, 5500 units apart,
 * and Update eases the strip toward _targetPos each frame. Start plays the screen's audio if sound
 * is on and jumps straight to the page that matches the player's progress. MoveLeft and MoveRight
 * step the target by one page and move the page dot, while Update hides the arrow at each end;
 * Back and Home load other scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSound : MonoBehaviour
{
    public GameObject _movingObject, left, right;
    public Vector3 _currentPos, _targetPos, _fillPos;
    public GameObject _fillDot;
    // Use this for initialization
    void Start()
    {

        _fillPos = _fillDot.transform.localPosition;
        _targetPos = _movingObject.transform.localPosition;
        _currentPos = _movingObject.transform.localPosition;
        if (PlayerPrefs.GetString("sound") == "on")
        {
            GetComponent<AudioSource>().Play();
        }
        print("target pos====="+_targetPos);

        if(PlayerPrefs.GetInt("mode") == 1)
        {
            // Mode 1 progress picks the page. 8 to 14 completed levels opens page two at -5500, 15
            // to 21 opens page three at -11000, and 22 or more opens page four at -16500, with the
            // dot at -39, 168 and 375, 207 apart. 7 or fewer keeps the scene's starting position.
            if(PlayerPrefs.GetInt("complete_level") > 7 && PlayerPrefs.GetInt("complete_level") <= 14)
            {
                _targetPos.x = -5500;
                _movingObject.transform.localPosition = _targetPos;
                _fillPos.x = -39;
                _fillDot.transform.localPosition = _fillPos;
            }
            else if (PlayerPrefs.GetInt("complete_level") > 14 && PlayerPrefs.GetInt("complete_level") <= 21)
            {
                _targetPos.x = -11000f;
                _movingObject.transform.localPosition = _targetPos;
                _fillPos.x = 168;
                _fillDot.transform.localPosition = _fillPos;
            }
            else if (PlayerPrefs.GetInt("complete_level") > 21)
            {
                _targetPos.x = -16500;
                _movingObject.transform.localPosition = _targetPos;
                _fillPos.x = 375;
                _fillDot.transform.localPosition = _fillPos;
            }
        }else if (PlayerPrefs.GetInt("mode") == 2)
        {
            // Mode 2 has two pages; more than 6 completed expert levels opens the second.
            if (PlayerPrefs.GetInt("complete_Expert_level") > 6)
            {
                _targetPos.x = -5500;
                _movingObject.transform.localPosition = _targetPos;
                _fillPos.x = 21f;
                _fillDot.transform.localPosition = _fillPos;
            }
        }

     

    }

    void Update()
    {
        if (PlayerPrefs.GetInt("mode") == 1)
        {
            // The left arrow hides on the first page. In mode 1 the right arrow hides only past
            // -12500, which means only on page four, at -16500.
            if (_movingObject.transform.localPosition.x > -5300f)
            {
                left.SetActive(false);
            }
            else
            {
                left.SetActive(true);
            }

            if (_movingObject.transform.localPosition.x < -12500f)
            {
                right.SetActive(false);
            }
            else
            {
                right.SetActive(true);
            }
        }
        else if(PlayerPrefs.GetInt("mode") == 2)
        {
            if (_movingObject.transform.localPosition.x > -5300f)
            {
                left.SetActive(false);
            }
            else
            {
                left.SetActive(true);
            }

            // In mode 2 the right arrow hides once the strip is past -5000, which is on the second
            // page.
            if (_movingObject.transform.localPosition.x < -5000f)
            {
                right.SetActive(false);
            }
            else
            {
                right.SetActive(true);
            }
        }
        // With t = 30 × deltaTime, a frame at 60 fps closes half the remaining gap. Frames longer
        // than 1/30 s give t above 1, which Vector3.Lerp clamps, so the strip snaps to the target.
        _movingObject.transform.localPosition = Vector3.Lerp(_movingObject.transform.localPosition, _targetPos, Time.deltaTime * 30);
    }
    public void Back()
    {
        SceneManager.LoadScene("Selection_page");
    }



    public void Home()
    {
        SceneManager.LoadScene("Menu");
    }

    public void MoveLeft()
    {
        // Based on _targetPos, so a press during a scroll steps one page on from the page it heads to.
        _targetPos = new Vector3(_targetPos.x + 5500f, _movingObject.transform.localPosition.y, _movingObject.transform.localPosition.z);

        if(PlayerPrefs.GetInt("mode") == 2)
        {
            // Mode 2 has only two dot places, so the dot is set to a fixed x rather than stepped.
            _fillDot.transform.localPosition = new Vector3(-212, _fillDot.transform.localPosition.y, _fillDot.transform.localPosition.z);
        }

        if (PlayerPrefs.GetInt("mode") == 1)
        {
                _fillDot.transform.localPosition = new Vector3(_fillDot.transform.localPosition.x - 207, _fillDot.transform.localPosition.y, _fillDot.transform.localPosition.z);
        }



    }

    public void MoveRight()
    {
        // y and z come from the strip's current position, so only x changes. Nothing here bounds
        // the target; the hidden arrows are what keep it within the pages.
        _targetPos = new Vector3(_targetPos.x - 5500f, _movingObject.transform.localPosition.y, _movingObject.transform.localPosition.z);


        if(PlayerPrefs.GetInt("mode") == 2)
        {
            _fillDot.transform.localPosition = new Vector3(21, _fillDot.transform.localPosition.y, _fillDot.transform.localPosition.z);
        }

        if (PlayerPrefs.GetInt("mode") == 1)
        {
            _fillDot.transform.localPosition = new Vector3(_fillDot.transform.localPosition.x + 207, _fillDot.transform.localPosition.y, _fillDot.transform.localPosition.z);
        }



    }


    

}
