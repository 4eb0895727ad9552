// Stand-in for the traffic asset's CreateAI component: the scripts only switch it on.
using UnityEngine;

public class CreateAI : MonoBehaviour
{
}
