/*
 * Shows or hides the banner ad once at scene start, as the serialized isActive field chooses, then
 * removes itself.
 */
using UnityEngine;

namespace NS_AdMobVelvavel.NS_API{
	//Вешается на любой обьект на сцене. Можно указать отображение или скрытие баннера
	public class DROPABLE_SowHideAdMobBaner  : MonoBehaviour {
		
		
		public bool isActive = true;
		
		void Start () {
			if (isActive) {
				AdMobVelvavelBanner.Instance.Show();
			} else {
				AdMobVelvavelBanner.Instance.Hide();
			}
			
			Destroy (this);
		}
	}
}
