using UnityEngine;
using Common;
using SolneVik;

public partial class LunScript : MonoBehaviour , ISilverChapter
{

}
