/*
 * Drives a bicycle model's Animation component from collisions and public control methods. Start
 * stops every clip; hitting a "Fail"-tagged object plays death, then Race resumes riding one
 * second later. Race sets ridebool and Break clears it, and the turn methods read it to decide
 * whether riding restarts. Height and "Finish" checks only print messages.
 */
using UnityEngine;

public class DeathAnimationStart : MonoBehaviour {

    public GameObject byecycle;
    public AnimationClip death,ride,left1,right1,break1;


    bool colide;

    /// <summary>
    /// True after Race and false after Break.
    /// </summary>
    public bool ridebool = false;

    // Use this for initialization
    void Start()
    {

        
            byecycle.GetComponent<Animation>().Stop("ride");
            byecycle.GetComponent<Animation>().Stop("break1");
            byecycle.GetComponent<Animation>().Stop("death");
            byecycle.GetComponent<Animation>().Stop("left");
            byecycle.GetComponent<Animation>().Stop("right");
  
    }

    // Update is called once per frame
    void Update()
    {
      

        // This prints on every frame while the object stays below this height, not just once.
        if (this.gameObject.transform.position.y <1687f)
        {
            print("LevelFailed");
        }
    }

    void OnCollisionEnter(Collision col){

       if(col.gameObject.tag == "Fail"){
              print("colide");
            byecycle.GetComponent<Animation>().Stop("ride");
            byecycle.GetComponent<Animation>().Play("death");
            // Race is called by name after one second, so the death clip plays before riding
            // resumes.
            Invoke("Race", 1);
        } 

     
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Finish")
        {
            print("complete");
        }
    }
    public void Race()
    {
        ridebool = true;
        byecycle.GetComponent<Animation>().Play("ride");
    }
    public void Break()
    {
        ridebool = false;
        byecycle.GetComponent<Animation>().Play("break");
        byecycle.GetComponent<Animation>().Stop("ride");
    }
    public void LeftTurn()
    {
        if (ridebool == false)
        {
            
            byecycle.GetComponent<Animation>().Play("left");
        }
        else
        {
            // Play's default mode stops other clips in the same layer, so ride takes over from the
            // turn clip.
            byecycle.GetComponent<Animation>().Play("left");
            byecycle.GetComponent<Animation>().Play("ride");
        }
    }
    
    public void RightTurn()
    {
        if (ridebool == false)
        {
            
            byecycle.GetComponent<Animation>().Play("right");
         }
        else
        {
            byecycle.GetComponent<Animation>().Play("right");
            byecycle.GetComponent<Animation>().Play("ride");
        }
    }

}
