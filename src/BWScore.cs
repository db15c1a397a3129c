/*
 * Displays an integer score of one to four digits through the BWNum slots, where nums[0] holds the
 * ones digit, nums[1] the tens, and so on. SetScore enables every slot, hides the ones the digit
 * count does not need, fills the rest, then shifts and rescales the whole object for that digit
 * count. Start records the editor position as the fixed base for every later shift.
 */
using UnityEngine;

public class BWScore : MonoBehaviour
{
    public BWNum[] nums;
   
    public int score;

    public bool isAutoReset;

    public int DefaulValue;

    public float offset;

    public Vector3 startPosition;
    public Vector3 scaleL1;
    public Vector3 scaleL2;
    public Vector3 scaleL3;
    public Vector3 scaleL4;


	void Start ()
    {
        startPosition = transform.localPosition;
        if (isAutoReset)
        {
            SetScore(DefaulValue);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void SetScore(int value_)
    {
        // All slots are re-enabled first. A negative value returns right after, leaving every slot
        // shown with its old digit. A value of 10000 or more passes every branch and ends in the
        // same state.
        for(int i=0; i<nums.Length;i++)
        {
            nums[i].gameObject.SetActive(true);
        }
        score = value_;
        if (value_ < 0) { return; }
        if (value_ < 10)
        {
            for (int i = 1; i < nums.Length; i++)
            {
                nums[i].gameObject.SetActive(false);
            }
            nums[0].SetNum(value_);
            OffsetPostion(1);
            transform.localScale = scaleL1;
        }
        else if (value_ < 100)
        {
            for (int i = 2; i < nums.Length; i++)
            {
                nums[i].gameObject.SetActive(false);
            }
            // Example: for 47, text index 1 gives 7 to nums[0] and index 0 gives 4 to nums[1].
            nums[0].SetNum(value_, 1);
            nums[1].SetNum(value_, 0);
            OffsetPostion(2);
            transform.localScale = scaleL2;
        }
        else if(value_ < 1000)
        {
            for (int i = 3; i < nums.Length; i++)
            {
                nums[i].gameObject.SetActive(false);
            }
            nums[0].SetNum(value_, 2);
            nums[1].SetNum(value_, 1);
            nums[2].SetNum(value_, 0);
            OffsetPostion(3);
            transform.localScale = scaleL3;
        }
        else if(value_ < 10000)
        {
            for (int i = 4; i < nums.Length; i++)
            {
                nums[i].gameObject.SetActive(false);
            }
            nums[0].SetNum(value_, 3);
            nums[1].SetNum(value_, 2);
            nums[2].SetNum(value_, 1);
            nums[3].SetNum(value_, 0);
            OffsetPostion(4);
            transform.localScale = scaleL4;
        }
    }

    /// <summary>
    /// Fewer digits move the object further along +x from startPosition: 1 digit by 3×offset, 2 by
    /// 1.75×, 3 by 1×, 4 by 0.5×. Because it starts from startPosition each time, repeated calls do
    /// not add up. Any other length leaves the position as it is.
    /// </summary>
    private void OffsetPostion(int length)
    {
        if(length == 4)
        {
            transform.localPosition = (startPosition + new Vector3(1, 0, 0) * offset*0.5f);
        }
        else if(length == 3)
        {
            transform.localPosition = (startPosition + new Vector3(1, 0, 0) * offset );
        }
        else if (length == 2)
        {
            transform.localPosition = (startPosition + new Vector3(1, 0, 0) * offset * 1.75f);
        }
        else if (length == 1)
        {
            transform.localPosition = (startPosition + new Vector3(1, 0, 0) * offset * 3);
        }
    }
}
