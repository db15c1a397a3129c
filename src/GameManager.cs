/*
 * Runs one play session and is reached by other scripts through a static instance. Each round
 * spawns two characters at two spawn points heading toward each other, and left and right input
 * make the left or right one jump. GameNextRound raises the score, spawns the next pair and sets
 * the shared MoveConst.speed from the score. GameOver switches state once and hands off to GameUI.
 * The best score and play count persist through PlayerPrefs.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum GameStates{ playing, gameover}
    public GameStates state;
    /// <summary>
    /// Assigned in Awake, which Unity runs before any Start, so other scripts can read it from
    /// their Start on.
    /// </summary>
    public static GameManager instance;

    public Transform char1_prefab;
    public Transform char2_prefab;
    public Transform boom_do;
    public Transform boom_xanh;
    public Transform createPos1;
    public Transform createPos2;
    public int score;
    /// <summary>
    /// Only the latest round's pair is kept; each new round overwrites these.
    /// </summary>
    private CharacterController leftChar;
    private CharacterController rightChar;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Static fields keep their values across scene reloads, so speed is reset here for a fresh
        // session.
        MoveConst.speed = MoveConst.basespeed;

        state = GameStates.playing;

        // Invoke looks the method up by this exact name string and spawns the first round 0.3 s
        // after start.
        Invoke("CreatoNewRound", 0.3f);
        // Each Start counts as one game played.
        SetNewGameTime();
    }
	void Update () {
		
	}

    public void GameOver()
    {
        // The state check makes GameUI.GameOver run once even if GameOver is called again.
        if(state != GameStates.gameover)
        {
            state = GameStates.gameover;
            GameUI.instance.GameOver();
        }
    }

    public void CreatoNewRound()
    {
        // Scores 0, 5, 10 and so on change the background, including the very first round.
        if (score%5 == 0)
        {
           GameUI.instance.ChangeColorBackGround();
        }
        Transform tmpchar1 = Instantiate(char1_prefab) as Transform;
        Transform tmpchar2 = Instantiate(char2_prefab) as Transform;
        // With int bounds, Random.Range(0, 4) returns 0 to 3, so < 2 is a 50% chance.
        if(GetRandomLeftIsChar1())
        {
            leftChar= tmpchar1.GetComponent<CharacterController>();
            rightChar = tmpchar2.GetComponent<CharacterController>();
            tmpchar1.position = createPos1.position ;
            tmpchar2.position = createPos2.position;
            tmpchar1.GetComponent<MoveConst>().isMoveLeftToRight = true;
            tmpchar2.GetComponent<MoveConst>().isMoveLeftToRight = false;
            if(GetRandomLeftIsBig())
            {
                // The left-side character gets a negative x scale, which mirrors it. One of the
                // pair is always full size and the other half size.
                tmpchar1.localScale = new Vector3(-1f, 1f, 1f);
                tmpchar2.localScale = Vector3.one / 2f;
            }
            else
            {
                tmpchar1.localScale = new Vector3(-0.5f, 0.5f, 0.5f);
                tmpchar2.localScale = Vector3.one;
            }
        }
        else
        {
            leftChar = tmpchar2.GetComponent<CharacterController>();
            rightChar = tmpchar1.GetComponent<CharacterController>();
            tmpchar1.position = createPos2.position;
            tmpchar2.position = createPos1.position;
            tmpchar1.GetComponent<MoveConst>().isMoveLeftToRight = false;
            tmpchar2.GetComponent<MoveConst>().isMoveLeftToRight = true;
            if (GetRandomLeftIsBig())
            {
                tmpchar2.localScale = new Vector3(-1f, 1f, 1f);
                tmpchar1.localScale = Vector3.one / 2f;
            }
            else
            {
                tmpchar2.localScale = new Vector3(-0.5f, 0.5f, 0.5f);
                tmpchar1.localScale = Vector3.one;
            }
        }
    }

    private bool GetRandomLeftIsBig()
    {
        return UnityEngine.Random.Range(0, 4) < 2;
    }
    private bool GetRandomLeftIsChar1()
    {
        return UnityEngine.Random.Range(0, 4) < 2;
    }

    public void CreateBoom(bool isDo, Vector3 pos)
    {
        Transform tmp ;
        if(isDo)
        {
            tmp = Instantiate(boom_do) as Transform;
        }
        else
        {
            tmp = Instantiate(boom_xanh) as Transform;
        }
        tmp.position = pos;
    }

    public void GameNextRound()
    {
        score++;
        CreatoNewRound();
        // Speed comes from the score: with basespeed -0.19, each point adds -0.002, so score 30
        // gives -0.25. It is clamped at -0.27, reached at score 40, and then takes fixed steps
        // above 60, 80, 100 and 150. Later checks overwrite earlier ones, so the highest threshold
        // passed wins.
        float tmp = MoveConst.basespeed - 0.002f*score;
        if(tmp < -0.27f)
        {
            tmp = -0.27f;
        }
        if(score > 60)
        {
            tmp = -0.275f;
        }
        if (score > 80)
        {
            tmp = -0.28f;
        }
        if (score > 100)
        {
            tmp = -0.285f;
        }
        if (score > 150)
        {
            tmp = -0.29f;
        }
        MoveConst.speed = tmp;
    }
    public void DoLeftSideStuff()
    {
        // These stay null until the first round spawns, 0.3 s after Start.
        if(leftChar != null)
        {
            leftChar.Jump();
        }

    }
    public void DoRightSideStuff()
    {
        if (rightChar != null)
        {
            rightChar.Jump();
        }

    }

    public int GetHighScore()
    {
        // PlayerPrefs.GetInt returns 0 when the key was never written.
        return PlayerPrefs.GetInt("HighScore");
    }

    public int GetGameTime()
    {
        return PlayerPrefs.GetInt("GameTime",0);
    }

    public bool SetNewHighScore()
    {
        // Only a strictly higher score is saved and reported; an equal score returns false.
        if(score > GetHighScore() )
        {
            PlayerPrefs.SetInt("HighScore",score);
            return true;
        }
        return false;
    }

    public void SetNewGameTime()
    {
        int tempTime = GetGameTime() + 1;
        PlayerPrefs.SetInt("GameTime", tempTime);
    }
}
