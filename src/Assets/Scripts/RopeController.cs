using UnityEngine;

/// <summary>
/// Point 0 is anchored to the top holder in Start and by ResetHolder. Point 1 follows the gem every
/// frame.
/// </summary>
public class RopeController : MonoBehaviour
{
   [SerializeField] private LineRenderer _lineRenderer;
   [SerializeField] private GameObject _gemToFollow;
   [SerializeField] private Transform _topHolder;
   
   // Start is called before the first frame update
   void Start()
   {
      _lineRenderer.SetPosition(0, _topHolder.position);
   }

   // Update is called once per frame
   void Update()
   {
       _lineRenderer.SetPosition(1, _gemToFollow.transform.position);
   }

   public void ResetHolder()
   {
      // Also reactivates the line, so a hidden rope shows again.
      _lineRenderer.gameObject.SetActive(true);
      _lineRenderer.SetPosition(0, _topHolder.position);
   }
}
