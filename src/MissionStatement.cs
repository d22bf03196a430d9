/*
 * Reveals a Text label's starting content one character at a time: Start saves the text, clears
 * the label and runs a coroutine that appends each letter after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionStatement : MonoBehaviour {
    public Text Statementtext;
    string message;
    int n;
    public float letterPause = 0.2f;
    // Use this for initialization
    void Start () {
        message = Statementtext.text;
        Statementtext.text = string.Empty;
        StartCoroutine(TypeText());
        n=message.Length;
    }

    // Update is called once per frame
    void Update () {

    }
    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {

            Statementtext.text += letter;
            yield return 0;
            // Each letter waits one frame and then letterPause seconds, so at the default 0.2 a
            // 10-letter message takes just over two seconds.
            yield return new WaitForSeconds(letterPause);
			n--;
        }

			
    }
}
