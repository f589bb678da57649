/*
 * Pulls one IK goal of animator to offset, taken in target's local space, and to target's
 * rotation. The position weight restarts at 0 on each enable and rises by 2 per second, reaching 1
 * after 0.5 s.
 */
using UnityEngine;

public class SetIKPosition : MonoBehaviour {
    public Transform target;
    public Animator animator;
    public AvatarIKGoal type;
    public Vector3 offset;
    private float weight;
    private Vector3 pos;
	
     void Start () {

     }
     
     void OnEnable()
     {
        weight = 0;
     }

     void OnAnimatorIK()
     {
         if(target == null)
         {
             return;
         }
         pos = target.TransformPoint(offset);
         weight = Mathf.MoveTowards(weight,1f,2f * Time.deltaTime);
         animator.SetIKPositionWeight(type,weight);
        animator.SetIKPosition(type, pos);
        animator.SetIKRotation(type, target.rotation);
    }

    void OnDrawGizmos()
    {
    }
}
