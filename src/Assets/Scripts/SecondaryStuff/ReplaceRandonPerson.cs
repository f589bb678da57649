/*
 * Start calls RandomPerson, whose body is empty, so this component changes nothing.
 */
using UnityEngine;

public class ReplaceRandonPerson : MonoBehaviour {
    public PeoplePositions peoplePositions;
    void Start()
    {
        RandomPerson();
    }

    public void RandomPerson()
    {
    }
}
