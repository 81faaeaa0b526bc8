/*
 * Moves the player left and right with the D and A keys, adds one score point per second of play,
 * and keeps health between 0 and 10. Each collision picks a health change from the other object's
 * tag. ModifyHp clamps the result, redraws the health bar, and calls GameOver at zero. GameOver
 * freezes time and shows a game-over canvas, and Replay undoes the freeze and reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour
{
    //初始化脚下踩的板子和玩家血条
    //板子掉血的逻辑
    GameObject currentfloor;
    public int Hp;
    public int score = 0;
    float scoreTime;
    public GameObject HpBar;
    public GameObject GameOvercanvas;
    public Text scoreText;
    public float speed = 2.5f;
    // Start is called before the first frame update
    void Start()
    {
        Hp = 10;
    }
    // Update is called once per frame
    void Update()
    {
        //玩家左右移动的逻辑
        if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(speed*Time.deltaTime, 0, 0);
            GetComponent<SpriteRenderer>().flipX = false;
        }
        else if(Input.GetKey(KeyCode.A))
        {
            transform.Translate(-speed*Time.deltaTime, 0, 0);
            GetComponent<SpriteRenderer>().flipX=true;
        }
        UpdateScore();
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        //玩家碰撞到不同的板子产生的不同逻辑
        if (collision.gameObject.tag == "deadline")
        {
            ModifyHp(-10);
        }
        else if(collision.gameObject.tag == "nailfloor")
        {
            // Only a contact normal of exactly (0,1), meaning a landing from above, counts here; a
            // side hit changes nothing.
            if(collision.contacts[0].normal == new Vector2(0,1))
            {
                currentfloor = collision.gameObject;
                ModifyHp(-3);
                collision.gameObject.GetComponent<AudioSource>().Play();
            }
        }
        else if(collision.gameObject.tag == "top")
        {
            // Disabling the floor's collider, once one was landed on, drops the player through.
            if(currentfloor != null)
                currentfloor.GetComponent<BoxCollider2D>().enabled = false;
            ModifyHp(-3);
        }
        else
        {
            // Any other object, when landed on from above, becomes the current floor and restores
            // one health point.
            if (collision.contacts[0].normal == new Vector2(0, 1))
            {
                currentfloor = collision.gameObject;
                ModifyHp(1);
            }
        }
    }
    //修改玩家血量的函数
    private void ModifyHp(int num)
    {
        Hp += num;
        // Example: Hp 9 plus 1 gives 10 and is kept. Hp 2 minus 3 gives -1, which is set to 0 and
        // ends the game.
        if(Hp>10)
        {
            Hp = 10;
        }
        else if(Hp <= 0)
        {
            Hp = 0;
            GameOver();
        }
        UpdateHpBar();
    }
    //更新血条的函数
    private void UpdateHpBar()
    {
        for(int i=0 ; i<HpBar.transform.childCount; i++)
        {
            // Child i stays visible while Hp is above i, so Hp 4 shows children 0 to 3.
            if(Hp>i)
            {
                HpBar.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                HpBar.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    private void UpdateScore()
    {
        scoreTime += Time.deltaTime;
        if(scoreTime>1)
        {
            score++;
            // Resetting to 0 rather than subtracting one second drops the leftover fraction, so
            // each point can take slightly longer than a second.
            scoreTime = 0;
            scoreText.text = score.ToString(); 
        }
    }

    private void GameOver()
    {
        // With time scale 0, deltaTime is 0, so movement, floor rising and scoring stop.
        Time.timeScale = 0;
        GetComponent<AudioSource>().Play();
        Instantiate(GameOvercanvas, Vector3.zero, Quaternion.identity);
    }

    public void Replay()
    {
        // The time scale carries over between scenes, so it must be restored before reloading.
        Time.timeScale = 1;
        SceneManager.LoadScene("SampleScene");
    }
}
