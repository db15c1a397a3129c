/*
 * Shows one decimal digit by activating only the child sprite whose array index equals that digit.
 * The two-argument SetNum reads one character of a number's decimal text and passes it on as a
 * digit.
 */
using UnityEngine;

public class BWNum : MonoBehaviour
{

    [SerializeField]
    SpriteRenderer[] characters;

    [SerializeField]
    public int valueOfnum;
    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}


    /// <summary>
    /// A num outside 0 to characters.Length-1 matches no index, so every sprite is hidden.
    /// </summary>
    public void SetNum(int num)
    {
        valueOfnum = num;
        for (int i = 0; i < characters.Length; i++)
        {
            if (i == num)
            {
                characters[i].gameObject.SetActive(true);
            }
            else
            {
                characters[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetNum(int score, int index)
    {
        // Index counts from the left of the text; for score 47, index 0 gives 4 and index 1 gives
        // 7.
        char digit = score.ToString()[index];
        SetNum(int.Parse(digit.ToString()));
    }
}
