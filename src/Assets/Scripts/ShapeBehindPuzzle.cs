/*
 * A draggable shape that eases into place once released inside a small target window, then tells
 * KingPenGiver to show the pen. OnMouseDown stores the grab offset, OnMouseDrag follows the mouse
 * at z 22, and OnMouseUp sets _readyToAdjust when CheckIfSuccess passes. From then on, Update
 * starts a coroutine every frame that eases the shape toward _idealPos. The first coroutine to
 * finish its half-second wait sets _adjusted, which triggers the win sound and ShowPen once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShapeBehindPuzzle : MonoBehaviour
{
    
    Vector3 distance;

    [SerializeField]
    KingPenGiver _king;

    bool _readyToAdjust;

    bool _adjusted;

    bool _penHandled;

    Vector3 _idealPos = new Vector3(3.72826f, -1.747827f, 0f);

    [SerializeField]
    AudioSource _winAudio;

    // Update is called once per frame
    void Update()
    {
        if(_readyToAdjust) 
        {
            if(_penHandled)
            {
                StartCoroutine(MoveToDesiredLocation(5));
            }
            else 
            {
                StartCoroutine(MoveToDesiredLocation(1));
            }
        }

        if(_adjusted && !_penHandled) 
        {
            _winAudio.Play();
            _king.ShowPen();
            _penHandled = true;
        }
    }

    void OnMouseDown() 
    {
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,
                                                              Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;
    }

    private void OnMouseUp() 
    {
        // _readyToAdjust is never cleared, so the easing continues for the rest of the scene.
        if(_penHandled) 
        {
            _readyToAdjust = true;
        }

        if(CheckIfSuccess()) 
        {
            _readyToAdjust = true;
        }
        
    }

    void OnMouseDrag()
    {
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 22));
        transform.position = new Vector3(curPosition.x - distance.x, curPosition.y - distance.y, 22);
    }

    public bool CheckIfSuccess() 
    {
        if(transform.localPosition.y > -1.78f && transform.localPosition.y < -1.6f)
        {
            if(transform.localPosition.x > 3.6f && transform.localPosition.x < 3.8f) 
            {
                return true;
            }
        }

        return false;
    }

    
    IEnumerator MoveToDesiredLocation(float time) 
    {
        // Each coroutine lerps only once. At about 60 frames per second, each frame closes roughly
        // 4/60 ≈ 6.7% of the remaining gap.
        transform.localPosition = Vector3.Lerp(transform.localPosition, _idealPos, 4f * Time.deltaTime);
        yield return new WaitForSeconds(0.5f);
        _adjusted = true;
        yield return new WaitForSeconds(time);
    }

}
