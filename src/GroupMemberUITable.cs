/*
 * Sort key for member rows. CompareTo negates the AlliancePost comparison so higher post values
 * come first, then compares user names with string.Compare, and passes both results in that order
 * to Utility.MultiKeyCompareTo.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class GroupMemberUITable : UITable
{
	public class SortKey : IComparable<SortKey>
	{
		private AlliancePost alliancePost;
		private string userName;
		
		public SortKey(AlliancePost alliancePost, string userName)
		{
			this.alliancePost = alliancePost;
			this.userName = userName;
		}
		
		public int CompareTo(SortKey other)
		{
			List<int> compareResults = new List<int>();
			compareResults.Add(AsDescending(this.alliancePost.CompareTo(other.alliancePost)));
			compareResults.Add(string.Compare(this.userName, other.userName));
			return Utility.MultiKeyCompareTo(compareResults);
		}
		
		private int AsDescending(int ascending)
		{
			return -ascending;
		}
	}
}
