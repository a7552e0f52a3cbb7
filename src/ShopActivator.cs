/*
 * Runs a shop while the player stands in this trigger. Entering shows the prompt button; Fire1
 * swaps to the shop camera and puts GameManager and PlayerController into shop mode; Escape or
 * Cancel reverses this. Button presses are collected in Update and FixedUpdate and consumed in
 * OnTriggerStay. Each slot's buy and dress buttons call buyShop and dressShop, which spend
 * GameManager.cash, mark items bought and change the player's costume.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopActivator : MonoBehaviour
{
    public GameObject dialButton;
    public Camera camM;
    public Camera cam0;
    /// <summary>
    /// Stops Fire1 reopening the shop while it is open and lets the close keys act only when open.
    /// </summary>
    bool inShop=false;
    public GameObject player;
    //audio
    public AudioSource source_pickedup;
    public AudioClip clip_paused, clip_error, clip_buy, clip_dress;
    public List<Button> shop_button,shop_button_dress;
    public Animator anim;
    // OnTriggerStay runs only in physics steps, and a frame may have none, so the presses of such
    // a frame are kept in Update for the next step.
    bool firePressed, fireKept, closePressed, closeKept, stepped;
    // Start is called before the first frame update
    void Start()
    {
        cam0.enabled = false;
        for (int i = 0; i < shop_button.Count; i++)
        {
            // A per-iteration copy, so each listener gets its own index instead of the shared loop
            // variable; shop_button_dress must be at least as long as shop_button.
            int itemIndex = i;
            shop_button[i].onClick.AddListener(() => buyShop(itemIndex));
            shop_button_dress[i].onClick.AddListener(() => dressShop(itemIndex));
        }
    }

    void FixedUpdate()
    {
        // Combines this frame's press with any kept from frames that had no physics step, then
        // clears the kept flags.
        firePressed = Input.GetButtonDown("Fire1") || fireKept;
        closePressed = Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Cancel") || closeKept;
        fireKept = closeKept = false;
        stepped = true;
    }

    // Update is called once per frame
    void Update()
    {
        // FixedUpdate runs before Update in a frame, so a press is kept only when no step has run
        // yet to see it.
        if (Input.GetButtonDown("Fire1") && !stepped)
        {
            fireKept = true;
        }
        if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Cancel")) && !stepped)
        {
            closeKept = true;
        }
        // Cleared so the next frame starts with no step recorded.
        stepped = false;
    }
    private void buyShop(int item)
    {
        // Buying needs enough cash and an unbought item. It pays, refreshes the cash and shop
        // display, and marks the item bought. It then calls dressShop to make the item the worn
        // shirt.
        if(GameManager.cash >= GameManager.sh_price[item] && GameManager.bought[item]==false)
        {
            source_pickedup.PlayOneShot(clip_buy);
            GameManager.cash-=GameManager.sh_price[item];
            FindObjectOfType<GameManager>().RefreshCash();
            FindObjectOfType<PlayerController>().SwitchToCostumeByIndex(item);
            GameManager.bought[item] = true;
            FindObjectOfType<GameManager>().refreshShop();
            dressShop(item);
        }else{
            source_pickedup.PlayOneShot(clip_error);
        }
    }
    private void dressShop(int item){
        // Dressing fails, with the error sound, if the item is not owned or already worn.
        if(GameManager.bought[item] && GameManager.shirt!=item)
        {
            GameManager.shirt = item;
            FindObjectOfType<PlayerController>().SwitchToCostumeByIndex(item);
            source_pickedup.PlayOneShot(clip_buy);
         }else{
            source_pickedup.PlayOneShot(clip_error);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Scale 0.5 shows the prompt; OnTriggerExit hides it with scale zero.
            dialButton.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            dialButton.transform.localScale = Vector3.zero; 
            }
    }
    public void undoShop()
    {
        // Clears the UI selection so no shop button stays highlighted.
        EventSystem.current.SetSelectedGameObject(null);
        source_pickedup.PlayOneShot(clip_paused);
        switchCam(1);
        FindObjectOfType<GameManager>().undoShop();
        player.GetComponent<PlayerController>().undoShop();
        anim.SetBool("shop",false);
        inShop = false;
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (firePressed && inShop == false){
                source_pickedup.PlayOneShot(clip_paused);
                switchCam(0);
                FindObjectOfType<GameManager>().doShop();
                player.GetComponent<PlayerController>().doShop();
                anim.SetBool("shop",true);
                inShop = true;
            }
            if (closePressed && inShop)
            {
                undoShop();
            }
        }
    }
    /// <summary>
    /// 0 enables the shop camera and 1 the main one; other values change nothing.
    /// </summary>
    void switchCam(int cameraIndex){
        switch (cameraIndex){
            case 0:
                camM.enabled=false;
                cam0.enabled=true;
                break;
            case 1:
                camM.enabled=true;
                cam0.enabled=false;
                break;
        }
    }
}
