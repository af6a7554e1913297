using System;
using UnityEngine;

public class ModelInfo : MonoBehaviour
{
}
