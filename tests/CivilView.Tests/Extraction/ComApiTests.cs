/*
 * Exercises ComApi where binding to the running host cannot succeed, checking the work done before
 * binding and how a binding failure is reported. KnownSite builds a site with a name and handle
 * and registers it in the parameters' LookupTable. A binding failure must surface as
 * CivilizerException with reason ComLateBindingFailure, the fixed message, an inner exception and
 * the calling assembly. It must also leave sites, feature lines and their export flags unchanged,
 * and its Reason and CallingAssembly must survive BinaryFormatter serialization.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Autodesk.Civil.CivilView;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests.Extraction
{
	/// <summary>
	/// ComApi binds to the running host through Marshal.GetActiveObject, which Mono does not have:
	/// on this machine every call that gets as far as binding fails there.
	/// </summary>
	public class ComApiTests
	{
		/// <summary>
		/// The exact text is asserted, so changing the message in ComApi breaks these tests.
		/// </summary>
		private const string BindingFailedMessage = "Failed to bind to the running CAD application.";

		private static CivSite KnownSite(ExportParameters parameters)
		{
			var site = new CivSite { Parameters = parameters };
			site.Head.Name = "Site 1";
			site.Head.UniqueHandle = "77";
			parameters.LookupTable.Add(site);
			return site;
		}

		[Fact]
		public void GetSiteFeaturelines_WithNoKnownSites_ReturnsWithoutBinding()
		{
			var api = new ComApi();
			var found = new List<string>();
			api.ItemFound += (s, e) => found.Add("found");

			// With an empty site list the call returns without throwing and without raising
			// ItemFound, so the empty check happens before any attempt to bind.
			api.GetSiteFeaturelines(new ExportParameters(), new List<CivSite>());

			Assert.Empty(found);
		}

		[Fact]
		public void GetSiteFeaturelines_WithKnownSites_BindingFailureSurfacesAsComLateBindingFailure()
		{
			var parameters = new ExportParameters { GlobalOffset = Vec3D.Zero };
			var site = KnownSite(parameters);

			var ex = Assert.Throws<CivilizerException>(
				() => new ComApi().GetSiteFeaturelines(parameters, new List<CivSite> { site }));

			Assert.Equal(CivilizerExceptionReason.ComLateBindingFailure, ex.Reason);
			Assert.Equal(BindingFailedMessage, ex.Message);
			Assert.NotNull(ex.InnerException);
			// Nothing is added to the site before the failure is raised.
			Assert.Empty(site.Featurelines);
			// CallingAssembly holds the full name of the assembly that contains ComApi.
			Assert.Equal(typeof(ComApi).Assembly.FullName, ex.CallingAssembly);
			// Serializing an exception carries custom fields only if the exception writes them
			// itself, so this round trip catches Reason or CallingAssembly being lost.
			using (var ms = new MemoryStream())
			{
				var formatter = new BinaryFormatter();
				formatter.Serialize(ms, ex);
				ms.Position = 0;
				var copy = (CivilizerException)formatter.Deserialize(ms);
				Assert.Equal(new object[] { ex.Reason, ex.CallingAssembly }, new object[] { copy.Reason, copy.CallingAssembly });
			}
		}

		/// <summary>
		/// Extract marks the item (or the site) as failed only for failures after binding; a
		/// binding failure leaves the flag unset and raises no extraction event.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void Extract_BindingFailure_IsComLateBindingFailure_AndLeavesTheFailedFlagUnset(bool wholeSite)
		{
			var parameters = new ExportParameters { GlobalOffset = Vec3D.Zero };
			var site = KnownSite(parameters);
			var featureLine = new CivSiteFeatureline { Parent = site, Parameters = parameters };
			featureLine.Head.Name = "FL1";
			featureLine.Head.UniqueHandle = "43";
			site.Featurelines.Add(featureLine);
			var api = new ComApi();
			var extractions = new List<string>();
			// Counts Extraction events; a binding failure must raise none of them.
			api.Extraction += (s, e) => extractions.Add("extraction");

			// Both overloads are exercised: extracting the single feature line, and extracting the
			// whole site.
			CivilizerException ex = wholeSite
				? Assert.Throws<CivilizerException>(() => api.Extract(parameters, site))
				: Assert.Throws<CivilizerException>(() => api.Extract(parameters, featureLine));

			Assert.Equal(CivilizerExceptionReason.ComLateBindingFailure, ex.Reason);
			Assert.Equal(BindingFailedMessage, ex.Message);
			// Both items' flags are checked in either case, so the failure marks neither the site
			// nor the line.
			Assert.False(site.ExportFlags.IsFailedExtraction);
			Assert.False(featureLine.ExportFlags.IsFailedExtraction);
			Assert.False(featureLine.ExportFlags.IsExtracted);
			Assert.Empty(extractions);
		}
	}
}
