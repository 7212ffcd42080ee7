/*
 * Counts placed pieces, playing a sound on every call, and enables the parallax controller when
 * the count reaches exactly _expectedNum; later calls only play the sound.
 */
using UnityEngine;

public class ParallaxPuzzController : MonoBehaviour
{
   [SerializeField] private GameObject _parallaxControllerToEnable;
   private int currentCount;
   [SerializeField] private int _expectedNum;
   [SerializeField] private AudioSource _sound;

   public void IncreaseCount()
   {
      _sound.Play();
      currentCount++;
      if (currentCount == _expectedNum)
      {
         _parallaxControllerToEnable.SetActive(true);
      }
   }
}
