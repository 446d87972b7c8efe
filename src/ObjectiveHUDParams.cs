using UnityEngine;

public class ObjectiveHUDParams : MonoBehaviour {
	
	public	UILabel		objectiveText;

	private int total;

	public static int total_sc = 0;

	/// <summary>
	/// The "#,#" format writes zero as an empty string, which is why zero is set as "0" explicitly.
	/// total_sc holds the current count.
	/// </summary>
	public void	UpdateCollected( int current , bool showTotal )
	{
		if( showTotal ) {
			if( current == 0 ) {
				objectiveText.text = "0" + "/" + total.ToString( "#,#" );
				total_sc = current;
			} else {
				objectiveText.text = current.ToString( "#,#" ) + "/" + total.ToString( "#,#" );
				total_sc = current;
			}
		} else {
			if( current == 0 ) {
				objectiveText.text = "0";
				total_sc = current;
			} else {
				objectiveText.text = current.ToString( "#,#" );
				total_sc = current;
			}
		}
	}

	public void SetTotalCollects( int theTotal, bool showTotal ){
		if( showTotal ) {

			// total is stored only when shown, so a hidden call keeps the previous total.
			total = theTotal;
			objectiveText.text = "0/" + theTotal.ToString( "#,#" );
		} else {
			objectiveText.text = "0";
		}
	}

	public void HitBowling( bool strike, Transform pos ) {
		
	}
}
