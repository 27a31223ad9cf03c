/*
 * Builds code-keyed indexes over subassembly and calc links and points, filling a dictionary the
 * caller supplies. Keys are upper-cased codes, and each value lists the items that carry that
 * code. The link-point pair methods take the links-by-code dictionary that GenerateLinksByCode
 * produces. They then index each coded point of those links by the point's own codes. Dictionaries
 * are only added to and never cleared, so entries from earlier calls remain.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.CVE.Data.Civil
{
	public static class ProcessHelper
	{
		/// <summary>
		/// An item with several codes goes into several lists. A code repeated on one link in any
		/// casing adds that link twice to one list: codes "Top" and "TOP" both give key "TOP", with
		/// the link listed twice.
		/// </summary>
		public static void GenerateLinksByCode(IList<CivSubassemblyLink> links,
			IDictionary<string, IList<CivSubassemblyLink>> dictionary)
		{
			foreach (CivSubassemblyLink link in links.Where(l => l.Codes.Count > 0))
			{
				foreach (string s in link.Codes)
				{
					// The invariant culture makes keys match however the code is cased and
					// whatever the current culture is.
					string code = s.ToUpperInvariant();
					IList<CivSubassemblyLink> linkList;
					if (dictionary.ContainsKey(code))
					{
						linkList = dictionary[code];
					}
					else
					{
						linkList = new List<CivSubassemblyLink>();
						dictionary.Add(code, linkList);
					}
					linkList.Add(link);
				}
			}
		}

		public static void GeneratePointsByCode(IList<CivSubassemblyPoint> points,
			IDictionary<string, IList<CivSubassemblyPoint>> dictionary)
		{
			foreach (CivSubassemblyPoint point in points.Where(p => p.Codes.Count > 0))
			{
				foreach (string s in point.Codes)
				{
					string code = s.ToUpperInvariant();
					IList<CivSubassemblyPoint> pointsList;
					if (dictionary.ContainsKey(code))
					{
						pointsList = dictionary[code];
					}
					else
					{
						pointsList = new List<CivSubassemblyPoint>();
						dictionary.Add(code, pointsList);
					}
					pointsList.Add(point);
				}
			}
		}

		/// <summary>
		/// A link appears once for each of its codes in linksByCode. So a link with two codes has
		/// each coded point paired twice, giving duplicate pairs under that point's code.
		/// </summary>
		public static void GenerateLinkPointPairsByCode(IDictionary<string, IList<CivSubassemblyLink>> linksByCode,
			IDictionary<string, IList<SubassemblyLinkPointPair>> dictionary)
		{
			foreach (KeyValuePair<string, IList<CivSubassemblyLink>> pair in linksByCode)
			{
				foreach (CivSubassemblyLink link in pair.Value)
				{
					for (int j = 0; j < link.Points.Count; j++)
					{
						CivSubassemblyPoint point = link.Points[j];
						if (point.Codes.Count != 0)
						{
							foreach (string s in point.Codes)
							{
								string code = s.ToUpperInvariant();
								IList<SubassemblyLinkPointPair> pairList;
								if (dictionary.ContainsKey(code))
								{
									pairList = dictionary[code];
								}
								else
								{
									pairList = new List<SubassemblyLinkPointPair>();
									dictionary.Add(code, pairList);
								}
								// The pair stores the point's index j in link.Points rather than
								// the point itself, so it holds only while that list is unchanged.
								pairList.Add(new SubassemblyLinkPointPair(link, j));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// This is the same indexing as the subassembly overload, applied to calc links.
		/// </summary>
		public static void GenerateLinksByCode(IList<CivCalcLink> links,
			IDictionary<string, IList<CivCalcLink>> dictionary)
		{
			foreach (CivCalcLink link in links.Where(l => l.Codes.Count > 0))
			{
				foreach (string s in link.Codes)
				{
					string code = s.ToUpperInvariant();
					IList<CivCalcLink> linkList;
					if (dictionary.ContainsKey(code))
					{
						linkList = dictionary[code];
					}
					else
					{
						linkList = new List<CivCalcLink>();
						dictionary.Add(code, linkList);
					}
					linkList.Add(link);
				}
			}
		}

		public static void GeneratePointsByCode(IList<CivCalcPoint> points,
			IDictionary<string, IList<CivCalcPoint>> dictionary)
		{
			foreach (CivCalcPoint point in points.Where(p => p.Codes.Count > 0))
			{
				foreach (string s in point.Codes)
				{
					string code = s.ToUpperInvariant();
					IList<CivCalcPoint> pointsList;
					if (dictionary.ContainsKey(code))
					{
						pointsList = dictionary[code];
					}
					else
					{
						pointsList = new List<CivCalcPoint>();
						dictionary.Add(code, pointsList);
					}
					pointsList.Add(point);
				}
			}
		}

		/// <summary>
		/// This is the calc counterpart of the subassembly pair builder, with the same duplicate
		/// pairing for links that carry several codes.
		/// </summary>
		public static void GenerateLinkPointPairsByCode(IDictionary<string, IList<CivCalcLink>> linksByCode,
			IDictionary<string, IList<CalcLinkPointPair>> dictionary)
		{
			foreach (KeyValuePair<string, IList<CivCalcLink>> pair in linksByCode)
			{
				foreach (CivCalcLink link in pair.Value)
				{
					for (int j = 0; j < link.Points.Count; j++)
					{
						CivCalcPoint point = link.Points[j];
						if (point.Codes.Count != 0)
						{
							foreach (string s in point.Codes)
							{
								string code = s.ToUpperInvariant();
								IList<CalcLinkPointPair> pairList;
								if (dictionary.ContainsKey(code))
								{
									pairList = dictionary[code];
								}
								else
								{
									pairList = new List<CalcLinkPointPair>();
									dictionary.Add(code, pairList);
								}
								pairList.Add(new CalcLinkPointPair(link, j));
							}
						}
					}
				}
			}
		}
	}
}
