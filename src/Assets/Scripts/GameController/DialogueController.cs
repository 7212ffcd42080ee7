/*
 * Types text letter by letter into two groups of UI Text, a main group and an other group, adding
 * one character every 0.02 seconds. Each new line clears its group first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueController : MonoBehaviour
{
    [SerializeField]
    private List<Text> _textItems;

    [SerializeField]
    private List<Text> _otherTextItems;

    [SerializeField]
    private GameObject _continueButton;

    public void SetDialogue(string newText)
    {
        // ClearDialogue empties both groups and stops all coroutines, so setting main dialogue
        // also wipes and halts any other dialogue being typed.
        ClearDialogue();
        StopAllCoroutines();
        StartCoroutine(TypingRoutine(newText));
    }

    IEnumerator TypingRoutine(string newText)
    {
        foreach (char letter in newText)
        {
            foreach (Text textItem in _textItems)
            {
                textItem.text += letter.ToString();
            }
            

            // Every Text in the group gets the same letter each step, so a 50-character line takes
            // about one second.
            yield return new WaitForSeconds(0.02f);
        }
    }
    public void ClearDialogue()
    {
        StopAllCoroutines();
        foreach(Text textItem in _textItems){ textItem.text = ""; }
        foreach(Text textItem in _otherTextItems){ textItem.text = ""; }
    }

    public void SetOtherDialogue(string newText)
    {
        ClearOtherDialogue();
        // This also stops the main typing coroutine, leaving any main text in progress partly
        // typed while the other group is cleared and retyped.
        StopAllCoroutines();
        StartCoroutine(OtherTypingRoutine(newText));
    }

    IEnumerator OtherTypingRoutine(string newText)
    {
        foreach (char letter in newText)
        {
            foreach (Text textItem in _otherTextItems)
            {
                textItem.text += letter.ToString();
            }

            yield return new WaitForSeconds(0.02f);
        }
    }
    public void ClearOtherDialogue()
    {
        foreach(Text textItem in _otherTextItems){ textItem.text = ""; }
    }
}
