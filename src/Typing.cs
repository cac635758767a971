/*
 * Types the saved level objective into this object's Text, one character every letterpause seconds
 * while its AudioSource plays, then stops the sound and retypes the whole text after 6 seconds,
 * looping this way. Start loads the text and sets start, so the first Update launches the
 * coroutine; count tracks the characters left, so the last one triggers the stop and the scheduled
 * Repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Typing : MonoBehaviour
{
    public string mytext;
    public AudioClip MySound;
    public float letterpause = 0.1f;
    public bool start;
    int count;
    public bool stop;

    // Start is called before the first frame update
    void Start()
    {
        // A missing key yields an empty string: count is 0, no letters are typed and no Repeat is
        // scheduled.
        mytext = PlayerPrefs.GetString("LevelObjective");
        stop = false;
        start= true;
        count = mytext.Length;
    }

    // Update is called once per frame
    void Update()
    {
        if (start)
        {
            GetComponent<AudioSource>().Play();
            StartCoroutine("TypeText");
            start = false;
        }
    }

    IEnumerator TypeText()
    {
        foreach (char letter in mytext.ToCharArray())
        {
            count--;
            // On a 5-letter text count reaches 0 at the fifth letter, just before it is appended.
            if(count == 0)
            {
                GetComponent<AudioSource>().Stop();
                Invoke("Repeat", 6f);
                stop = true;
                
            }
            GetComponent<Text>().text += letter;
            yield return new WaitForSeconds(letterpause);
        }
    }

    public void startTyping()
    {
        // Typing starts over: the running one and its pending repeat are dropped.
        StopCoroutine("TypeText");
        CancelInvoke("Repeat");
        count = mytext.Length;
        GetComponent<Text>().text = string.Empty;
        start = true;
    }

    public void Repeat()
    {
        count = mytext.Length;
        GetComponent<Text>().text = string.Empty;
        stop = false;

        GetComponent<AudioSource>().Play();
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine("TypeText");

        }
    }
}
