/*
 * Makes a collider-backed object work as a button. A press shrinks it briefly. A release within a
 * second of the press plays a click sound and, 0.2 s later, sends MethodName to ControllerOBJ
 * through SendMessage. The clicked flag blocks further releases for 0.22 s, so a quick double tap
 * sends only once.
 */
using UnityEngine;
using System.Collections;

public class JPUIButton : MonoBehaviour
{
    [SerializeField]
    private GameObject ControllerOBJ;
    [SerializeField]
    private string MethodName;
    public bool isTapButtonSounds;
    private bool clicked = false;
    [SerializeField]
    private bool changeScaleWhenClick = true;
    private Vector3 scale = Vector3.one;

    private float timeDown = 0;
    private bool isOnMouseDown = false;
    // Use this for initialization
    void Start()
    {
        // The scale at Start is the rest size that WhiteClick restores.
        scale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        if(isOnMouseDown)
        {
            timeDown += Time.deltaTime;
            // A press held longer than 1 s is dropped, so releasing after that does nothing.
            if(timeDown > 1f)
            {
                isOnMouseDown = false;
                timeDown = 0;
            }
        }
    }

    void OnMouseDown()
    {
        isOnMouseDown = true;
        timeDown = 0;
        if(changeScaleWhenClick)
        {
            StartCoroutine(WhiteClick());
        }
    }
    void OnMouseUp()
    {
        if (!isOnMouseDown)
        {
            return;
        }
        if(clicked)
        {
            return;
        }
        clicked = true;

        // SendMessage finds the method by this name on ControllerOBJ's components, private ones
        // included.
        if (ControllerOBJ != null && MethodName != null && isOnMouseDown)
        {
            Invoke("SendControll", 0.2f);
        }

        if (SwingHSoundsController.instance != null)
        {
            SwingHSoundsController.instance.buttonclick.Play();
        }
        Invoke("Clicked",0.22f);
    }
    void SendControll()
    {
        ControllerOBJ.SendMessage(MethodName);
    }
    void Clicked()
    {
        clicked = false;
    }
    IEnumerator WhiteClick()
    {
        // Shrinks to 80% (1/1.25) of the rest size for 0.18 s.
        transform.localScale = this.scale / 1.25f;
        yield return new WaitForSeconds(0.18f);
        transform.localScale = this.scale;
    }
}
