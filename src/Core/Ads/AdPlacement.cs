/*
 * Holds an ad placement's name and the name and amount of the reward it grants, set only in the
 * constructor and read back through getters.
 */
using UnityEngine;

namespace Core.Ads
{
    public class AdPlacement
    {
		private string rewardName;
		private int rewardAmount;
		private string placementName;

		public AdPlacement(string placementName ,string rewardName, int rewardAmount)
		{
			this.placementName = placementName;
			this.rewardName = rewardName;
			this.rewardAmount = rewardAmount;
		}

		public string getRewardName()
		{
			return this.rewardName;
		}

		public int getRewardAmount()
		{
			return this.rewardAmount;
		}

		public string getPlacementName()
		{
			return this.placementName;
		}

		/// <summary>
		/// Joins the three values with " : ", so placement "p", reward "coins" and amount 5 give "p
		/// : coins : 5".
		/// </summary>
		public override string ToString()
		{
			return this.placementName + " : " + this.rewardName + " : " + this.rewardAmount;
		}
    }
}
