using System;
using UnityEngine;

public class Dinosaur : MonoBehaviour
{
    public void PlayAction(string actionName)
    {
        throw new NotImplementedException("part D");
    }
}
