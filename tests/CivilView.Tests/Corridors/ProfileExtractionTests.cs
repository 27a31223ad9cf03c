/*
 * Exports profiles against alignments built with CivilLayout and checks the profile header, PVIs,
 * vertical entities and station samples, which merge alignment sampling with profile elevation,
 * grade and radius. Each test runs inside an OptionalData On or Off scope; the Off test shows
 * radii, K values, PVIs and the SCS constraint dropped. The alignment is exported first and passed
 * to Profile.Extract as parent, and the profile gets a sample list separate from the alignment's.
 * GapProfile builds a profile with a hole between entities for two tests, and Row formats values
 * into strings for comparison.
 */
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;
using Xunit;

namespace CivilView.Tests.Corridors
{
	public class ProfileExtractionTests
	{
		/// <summary>
		/// Entity boundaries 90, 155, 170, 190 and 210 meet an alignment covering 100..200, so 90
		/// and 210 fall outside and the other three are added as samples.
		/// </summary>
		[Fact]
		public void Profile_Extract_PVIsEntitiesAndSamplesWithElevationGradeRadius_PastTheAlignmentsEnds()
		{
			using (OptionalData.On())
			{
				// Alignment 100..200: a line to 150, then an arc of radius 150; samples 100 125 150 160 180 200.
				var chain = new SubChain(100);
				var alignment = CivilLayout.Straight(100, 50, new AlignmentLine().With(1, chain.L(50)), new AlignmentArc().With(2, chain.A(50)));
				var parameters = CivilLayout.Parameters(tangent: 25, curve: 20, spiral: 5);
				CivAlignment civAlignment = alignment.Export(parameters);

				// The profile reaches 10 past both ends of the alignment. PVIs 90/10, 170/18, 210/14: grade 0.1, then -0.1.
				var circular = new ProfileCircular { Radius = 500, K = 30, CurveType = VerticalCurveType.Crest, EntityBefore = 1, EntityAfter = 3 }.WithRange(2, 155, 170, 16.5, 18);
				var profile = new Profile
				{
					Name = "FG", Handle = new Handle(0xB1), AlignmentId = alignment.ObjectId, ProfileType = ProfileType.Design,
					StartingStation = 90, EndingStation = 210, UseDesignCheckSet = true, DesignCheckSetName = "Checks",
					DesignCheckSetId = new Profile { Handle = new Handle(0xD1) }.ObjectId
				};
				profile.PVIs.AddPVI(90, 10);
				ProfilePVI middle = profile.PVIs.AddPVI(170, 18);
				middle.PVIType = ProfileEntityType.Circular;
				middle.VerticalCurve = circular;
				middle.GradeIn = 0.1;
				middle.GradeOut = -0.1;
				profile.PVIs.AddPVI(210, 14);
				profile.Entities.Add(new ProfileTangent { Grade = 0.1 }.WithRange(1, 90, 155, 10, 16.5));
				profile.Entities.Add(circular);
				profile.Entities.Add(new ProfileParabolaSymmetric { Radius = 800, K = 50 }.WithRange(3, 170, 190, 18, 16));
				profile.Entities.Add(new ProfileParabolaAsymmetric { AsymmetricLength1 = 8, CurveType = VerticalCurveType.Sag }.WithRange(4, 190, 210, 16, 14));

				CivProfile civ = profile.Extract(alignment, civAlignment, 2, parameters);

				Assert.Equal("FG", civ.Head.Name);
				// Handle 0xB1 printed in decimal is 177.
				Assert.Equal("177", civ.Head.UniqueHandle);
				Assert.Same(civAlignment, civ.Parent);
				Assert.Equal(2, civ.Index);
				Assert.Equal(0xA1, civ.AlignmentHandle);
				Assert.Equal(CivProfileType.Design, civ.ProfileType);
				Assert.Equal(new[] { 90.0, 210 }, new[] { civ.StartingStation, civ.EndingStation });
				// The check set handle comes from a dummy profile used only for its ObjectId,
				// 0xD1.
				Assert.Equal(0xD1, civ.DesignCheckSetHandle);
				Assert.Equal("Checks", civ.DesignCheckSetName);

				Assert.Equal(new[] { 90.0, 170, 210 }, civ.PVIs.Select(p => p.Station));
				CivProfilePVI pvi = civ.PVIs[1];
				Assert.Equal(new object[] { 18.0, CivProfileEntityType.Circular, 2L, 0.1, -0.1 }, new object[] { pvi.Elevation, pvi.PVIType, pvi.VerticalCurveEntityId, pvi.GradeIn, pvi.GradeOut });

				Assert.Equal(new[] { "Tangent", "Circular", "ParabolaSymmetric", "ParabolaAsymmetric" }, civ.Entities.Select(e => e.EntityType.ToString()));
				Assert.Equal(new[] { "1:90:155:10:16.5", "2:155:170:16.5:18", "3:170:190:18:16", "4:190:210:16:14" },
					civ.Entities.Select(e => Row(new object[] { e.EntityId, e.StartStation, e.EndStation, e.StartElevation, e.EndElevation }, ":")));
				var civCircular = (CivProfileEntityCircular)civ.Entities[1];
				Assert.Equal(new object[] { 500.0, 30.0, CivProfileEntityVerticalCurveType.Crest, 1L, 3L },
					new object[] { civCircular.Radius, civCircular.KValue, civCircular.CurveType, civCircular.EntityBefore, civCircular.EntityAfter });
				Assert.Equal(0.1, ((CivProfileEntityTangent)civ.Entities[0]).Grade);
				Assert.Equal(800, ((CivProfileEntityParabolaSymmetric)civ.Entities[2]).Radius);
				Assert.Equal(8, ((CivProfileEntityParabolaAsymmetric)civ.Entities[3]).AsymmetricLength1);

				// The alignment samples and the profile entity boundaries inside the alignment (90 and 210 lie outside).
				// station, profile start/end, profile entity, profile radius, grade, elevation, alignment sub-entity
				object[][] expected =
				{
					new object[] { 100.0, true, CivProfileEntityType.Tangent, 0.0, 0.1, 11.0, CivAlignmentSubEntityType.Line },
					new object[] { 125.0, false, CivProfileEntityType.Tangent, 0.0, 0.1, 13.5, CivAlignmentSubEntityType.Line },
					new object[] { 150.0, false, CivProfileEntityType.Tangent, 0.0, 0.1, 16.0, CivAlignmentSubEntityType.Arc },
					new object[] { 155.0, true, CivProfileEntityType.Circular, 500.0, 0.1, 16.5, CivAlignmentSubEntityType.Arc },
					new object[] { 160.0, false, CivProfileEntityType.Circular, 500.0, 0.1, 17.0, CivAlignmentSubEntityType.Arc },
					new object[] { 170.0, true, CivProfileEntityType.Circular, 500.0, -0.1, 18.0, CivAlignmentSubEntityType.Arc },
					new object[] { 180.0, false, CivProfileEntityType.ParabolaSymmetric, 800.0, -0.1, 17.0, CivAlignmentSubEntityType.Arc },
					new object[] { 190.0, true, CivProfileEntityType.ParabolaSymmetric, 800.0, -0.1, 16.0, CivAlignmentSubEntityType.Arc },
					new object[] { 200.0, true, CivProfileEntityType.ParabolaAsymmetric, 0.0, -0.1, 15.0, CivAlignmentSubEntityType.Arc },
				};
				// Rows compare as Row strings. The tangent gives 10 + 0.1 × (station − 90): 100 →
				// 11, 125 → 13.5, 150 → 16. After 170 elevation drops 0.1 per unit, so 180 → 17
				// and 200 → 15. The tangent and asymmetric parabola report radius 0.
				Assert.Equal(expected.Select(Row), civ.StationSamples.Select(s => Row(new object[]
				{
					s.Station, s.IsProfileEntityStartOrEnd, s.ProfileEntityType, s.ProfileRadius, s.Grade, s.Coordinate.Z, s.AlignmentSubEntityType
				})));
				// Every sample lies at Y 50 with X equal to its station, including the
				// profile-only stations 155, 170 and 190.
				Assert.All(civ.StationSamples, s => Assert.Equal(new[] { s.Station, 50 }, new[] { s.Coordinate.X, s.Coordinate.Y }));
				// Sample 155 lies on the arc, so it carries the arc's radius of 150 besides the
				// profile radius of 500.
				Assert.Equal(150, civ.StationSamples.At(155).AlignmentRadius);
			}
		}

		/// <summary>
		/// With optional data off, radii, K values, the SCS constraint, CurveGroupIndex and all
		/// PVIs are dropped, while stations and the vertical curve type remain.
		/// </summary>
		[Fact]
		public void OptionalData_IsLeftOut_WhenTheSettingsAreOff()
		{
			using (OptionalData.Off())
			{
				var chain = new SubChain(0);
				var arc = new AlignmentArc { Radius = 7 }.With(1, chain.A(10));
				var scs = new AlignmentSCS { SpiralIn = chain.S(3), Arc = chain.A(4), SpiralOut = chain.S(3), Constraint2 = AlignmentSCSConstraintType.Scs_EE_EndDir_SE };
				scs.With(2, scs.SpiralIn, scs.Arc, scs.SpiralOut);
				var alignment = CivilLayout.Straight(0, 0, arc, scs);
				var parameters = CivilLayout.Parameters(10, 10, 10);
				CivAlignment civAlignment = alignment.Export(parameters);
				var profile = new Profile { StartingStation = 0, EndingStation = 20 };
				profile.PVIs.AddPVI(0, 0);
				profile.PVIs.AddPVI(20, 2);
				profile.Entities.Add(new ProfileCircular { Radius = 500, K = 30, CurveType = VerticalCurveType.Sag }.WithRange(1, 0, 20, 0, 2));

				CivProfile civ = profile.Extract(alignment, civAlignment, 0, parameters);

				var civArc = (CivAlignmentEntityArc)civAlignment.Entities[0];
				Assert.Equal(0, civArc.Radius);
				Assert.Equal(new[] { 0.0, 10 }, new[] { civArc.StartStation, civArc.EndStation });
				var civScs = (CivAlignmentEntitySCS)civAlignment.Entities[1];
				Assert.Equal(0, civScs.Arc.Radius);
				// The check only requires that the host constraint is not passed on; the value
				// used instead is not fixed here.
				Assert.NotEqual(CivAlignmentEntitySCSConstraintType.Scs_EE_EndDir_SE, civScs.Constraint2);
				var civSub = (CivAlignmentSubEntityArc)civScs.SubEntities[1];
				Assert.Equal(0, civSub.Radius);
				Assert.Null(civSub.CurveGroupIndex);
				// The SCS follows the arc on the chain: spiral 10..13, arc 13..17, spiral 17..20,
				// so the sub-arc keeps 13..17.
				Assert.Equal(new[] { 13.0, 17 }, new[] { civSub.StartStation, civSub.EndStation });

				Assert.Empty(civ.PVIs);
				var civCircular = (CivProfileEntityCircular)civ.Entities.Single();
				Assert.Equal(new[] { 0.0, 0 }, new[] { civCircular.Radius, civCircular.KValue });
				Assert.Equal(CivProfileEntityVerticalCurveType.Sag, civCircular.CurveType);
				Assert.Equal(new[] { 0.0, 20 }, new[] { civCircular.StartStation, civCircular.EndStation });
			}
		}

		/// <summary>
		/// At 30 the tangent ends and the asymmetric parabola starts, giving a boundary sample with
		/// grade 0.1, elevation 3 and radius 0, since neither entity has a radius. At 50 and 90 no
		/// entity covers the station, so the type is Undefined, the grade 0 and the elevation the
		/// default -5.
		/// </summary>
		[Theory]
		[InlineData(30, true, CivProfileEntityType.ParabolaAsymmetric, 3, 0.1)] // tangent and asymmetric parabola meet: no radius, no interior entity
		[InlineData(50, false, CivProfileEntityType.Undefined, -5, 0)]           // in the profile's range, between its entities
		[InlineData(90, false, CivProfileEntityType.Undefined, -5, 0)]           // past the profile's end
		public void SampleWhereNoProfileEntityGivesARadius_KeepsRadiusZero_AndTheDefaultElevationOutsideTheEntities(double station, bool boundary, CivProfileEntityType type, double elevation, double grade)
		{
			using (OptionalData.On())
			{
				CivProfile civ = GapProfile().Item2;

				CivAlignmentStationSample sample = civ.StationSamples.At(station);
				Assert.Equal(boundary, sample.IsProfileEntityStartOrEnd);
				Assert.Equal(type, sample.ProfileEntityType);
				Assert.Equal(0, sample.ProfileRadius);
				// Precision 9 absorbs floating error in the interpolated elevation and grade.
				Assert.Equal(elevation, sample.Coordinate.Z, 9);
				Assert.Equal(grade, sample.Grade, 9);
			}
		}

		[Fact]
		public void ProfileBoundaryBetweenAlignmentSamples_GetsItsOwnSample_WithTheSubEntityTypeOfTheNextOne_AndLeavesTheAlignmentSamplesAlone()
		{
			using (OptionalData.On())
			{
				var made = GapProfile();
				CivAlignment civAlignment = made.Item1;
				CivProfile civ = made.Item2;

				// Samples every 10 from 0 to 100 come from the alignment. The boundaries 41 and 59
				// fall between them and get samples of their own, while 30 and 80 already lie on
				// the grid.
				Assert.Equal(new[] { 0.0, 10, 20, 30, 40, 41, 50, 59, 60, 70, 80, 90, 100 }, civ.StationSamples.Select(s => s.Station));
				CivAlignmentStationSample at59 = civ.StationSamples.At(59);
				// 59 is the circular's start, so the sample takes that entity and radius 400 while
				// keeping the alignment's line sub-entity.
				Assert.Equal(new object[] { true, CivProfileEntityType.Circular, 400.0, CivAlignmentSubEntityType.Line, 59.0 },
					new object[] { at59.IsProfileEntityStartOrEnd, at59.ProfileEntityType, at59.ProfileRadius, at59.AlignmentSubEntityType, at59.Coordinate.X });
				Assert.Equal(CivAlignmentSubEntityType.Line, civ.StationSamples.At(41).AlignmentSubEntityType);

				// The alignment keeps its own samples, untouched by the profile.
				Assert.Equal(11, civAlignment.StationSamples.Count);
				CivAlignmentStationSample own = civAlignment.StationSamples.At(30);
				// The profile holds its own sample objects, so the alignment's sample at 30 keeps
				// its defaults: no boundary, Undefined type, grade 0 and Z −5.
				Assert.NotSame(own, civ.StationSamples.At(30));
				Assert.Equal(new object[] { false, CivProfileEntityType.Undefined, 0.0, -5.0 },
					new object[] { own.IsProfileEntityStartOrEnd, own.ProfileEntityType, own.Grade, own.Coordinate.Z });
			}
		}

		private static string Row(object[] values)
		{
			return Row(values, "|");
		}

		/// <summary>
		/// Doubles print with up to nine decimals in the invariant culture, so 16.5 shows as "16.5"
		/// and 100.0 as "100" on any locale; other values use ToString.
		/// </summary>
		private static string Row(object[] values, string separator)
		{
			return string.Join(separator, values.Select(v => v is double ? ((double)v).ToString("0.#########", CultureInfo.InvariantCulture) : v.ToString()));
		}

		/// <summary>
		/// Alignment 0..100, one line, samples every 10 at default elevation -5. Profile 0..80 through PVIs 0/0 and
		/// 80/8 (grade 0.1): tangent 0..30, asymmetric parabola 30..41, nothing 41..59, circular (radius 400) 59..80.
		/// </summary>
		private static System.Tuple<CivAlignment, CivProfile> GapProfile()
		{
			var alignment = CivilLayout.Straight(0, 0, new AlignmentLine().With(1, new SubChain(0).L(100)));
			// A default elevation of −5 is the Z that samples outside every profile entity report.
			var parameters = CivilLayout.Parameters(tangent: 10, curve: 10, spiral: 10, defaultElevation: -5);
			CivAlignment civAlignment = alignment.Export(parameters);
			var profile = new Profile { StartingStation = 0, EndingStation = 80 };
			profile.PVIs.AddPVI(0, 0);
			profile.PVIs.AddPVI(80, 8);
			profile.Entities.Add(new ProfileTangent().WithRange(1, 0, 30, 0, 3));
			profile.Entities.Add(new ProfileParabolaAsymmetric().WithRange(2, 30, 41, 3, 4.1));
			profile.Entities.Add(new ProfileCircular { Radius = 400 }.WithRange(3, 59, 80, 5.9, 8));
			return System.Tuple.Create(civAlignment, profile.Extract(alignment, civAlignment, 0, parameters));
		}
	}
}
