/*
 * Checks how a host alignment becomes a CivAlignment. CreateCivilizedObject fills the head,
 * handles and boundary, then Extract fills the stations, offset info, design speeds, entity tree
 * and station samples. Host drawings come from CivilLayout and SubChain, which set each
 * sub-entity's radius, direction or A to its start station, so exported data can be matched back
 * to its source. Tests that read entity or sub-entity detail run inside OptionalData.On, which
 * turns the AppGlobals switches on and restores them on dispose. The Describe helpers turn host
 * and exported objects into strings, so whole lists compare in one assertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests.Corridors
{
	public class AlignmentExtractionTests
	{
		[Fact]
		public void Alignment_CreateAndExtract_EveryEntityKindWithSubEntitiesSpeedsOffsetInfoAndSamples()
		{
			using (OptionalData.On())
			{
				var c = new SubChain(1000);
				var entities = new AlignmentEntity[]
				{
					new AlignmentLine { Direction = 1000 }.With(1, c.L(30)),
					new AlignmentArc { Radius = 1030 }.With(2, c.A()),
					new AlignmentSpiral { A = 1040 }.With(3, c.S()),
					Named(new AlignmentSCS(), 4, c.S(), c.A(), c.S()),
					Named(new AlignmentSTS(), 5, c.S(), c.L(), c.S()),
					Named(new AlignmentSSCSS(), 6, c.S(), c.S(), c.A(), c.S(), c.S()),
					Named(new AlignmentSCSCS(), 7, c.S(), c.A(), c.S(), c.A(), c.S()),
					Named(new AlignmentSCSSCS(), 8, c.S(), c.A(), c.S(), c.S(), c.A(), c.S()),
					new AlignmentMultipleSegments { Constraint2 = AlignmentMultipleSegmentsConstraintType.Multiple_Length }.With(9, c.L(), c.A()),
					Named(new AlignmentCTC(), 10, c.A(), c.L(), c.A()),
					Named(new AlignmentCRC(), 11, c.A(), c.A()),
					Named(new AlignmentCCRC(), 12, c.A(), c.A(), c.A()),
				};
				var site = new Site { Handle = new Handle(0x71) };
				var parentAlignment = new Alignment { Handle = new Handle(0x51) };
				// Straight takes the lowest start, 1000, and the highest end, 1370, as the
				// alignment's stations, and puts station 1000 at (500, 800).
				var alignment = CivilLayout.Straight(500, 800, entities);
				alignment.Name = "CL-1";
				alignment.Layer = "C-ROAD";
				alignment.Handle = new Handle(0x50);
				alignment.Bearing = Math.PI / 2; // north: station s lies at (500, 800 + s - 1000)
				alignment.AlignmentType = AlignmentType.Offset;
				alignment.CreationMode = AlignmentCreationType.GeometryOnly;
				alignment.IsOffsetAlignment = true;
				alignment.SiteId = site.ObjectId;
				alignment.ReferencePoint = new Point2d(500, 800);
				alignment.OffsetAlignmentInfo = new OffsetAlignmentInfo
				{
					NominalOffset = -3.5, LockToStartStation = true, ParentAlignmentId = parentAlignment.ObjectId,
					LockMode = AlignmentLockModeType.MineToYours, UpdateMode = AlignmentUpdateModeType.Lock, Side = EntitySideType.Right
				};
				// These children are made only for their ObjectIds, whose handles 0x61 and 0x62
				// are expected back in the static and dynamic child lists.
				alignment.StaticChildOffsetAlignmentIds.Add(new Alignment { Handle = new Handle(0x61) }.ObjectId);
				alignment.DynamicChildOffsetAlignmentIds.Add(new Alignment { Handle = new Handle(0x62) }.ObjectId);
				alignment.Bounds = new Extents3d(new Point3d(490, 800, 0), new Point3d(510, 1170, 5));
				alignment.DesignSpeeds.Add(new DesignSpeed { SpeedNumber = 1, Station = 1000, Value = 80, Comment = "open" });
				alignment.DesignSpeeds.Add(new DesignSpeed { SpeedNumber = 2, Station = 1200, Value = 60, Comment = "curves" });
				// Intervals are 10 for tangents, 5 for curves and 20 for spirals; elevation 7
				// becomes every sample's Z.
				var parameters = CivilLayout.Parameters(tangent: 10, curve: 5, spiral: 20, defaultElevation: 7);
				parameters.UseGlobalOffset = true;
				// The samples are expected to take the offset in X and Y only: station s maps to
				// (500 + 100, 800 + s - 1000 + 200) = (600, s), and Z stays 7, not 307.
				parameters.GlobalOffset = new Vec3D(100, 200, 300);
				var parent = new CivSite();

				// Parent and index 4 are expected back as given, and this step alone must fill the
				// head, handles and boundary before Extract runs.
				CivAlignment civ = alignment.CreateCivilizedObject(parent, 4, parameters);

				Assert.Equal("CL-1", civ.Head.Name);
				Assert.Equal("C-ROAD", civ.Head.LayerName);
				// The unique handle is expected as the 0x50 handle written in decimal.
				Assert.Equal("80", civ.Head.UniqueHandle);
				Assert.Same(parent, civ.Parent);
				Assert.Equal(4, civ.Index);
				Assert.Equal(CivAlignmentType.Offset, civ.AlignmentType);
				Assert.True(civ.IsOffsetAlignment);
				Assert.Equal(0x71, civ.SiteHandle);
				Assert.Equal(new long[] { 0x61 }, civ.StaticChildOffsetAlignmentHandles);
				Assert.Equal(new long[] { 0x62 }, civ.DynamicChildOffsetAlignmentHandles);
				// The boundary is expected to equal Bounds as is, with no global offset added.
				Assert.Equal(new Vec3D(490, 800, 0), civ.Boundary.MinVec3D);
				Assert.Equal(new Vec3D(510, 1170, 5), civ.Boundary.MaxVec3D);

				Assert.True(alignment.Extract(civ, parameters));

				Assert.Equal(CivAlignmentCreationType.GeometryOnly, civ.AlignmentCreationType);
				Assert.Equal(1000, civ.StartingStation);
				Assert.Equal(1370, civ.EndingStation);
				Assert.Equal(370, civ.Length);
				// (500, 800) plus the offset's X and Y, 100 and 200, gives (600, 1000).
				Assert.Equal(new[] { 600.0, 1000 }, new[] { civ.ReferencePoint.X, civ.ReferencePoint.Y });
				var info = civ.OffsetAlignmentInfo;
				// LockToEndStation was never set, so false is expected.
				Assert.Equal(new object[] { -3.5, true, false, 0x51L, CivAlignmentLockModeType.MineToYours, CivAlignmentUpdateModeType.Lock, CivEntitySideType.Right },
					new object[] { info.NominalOffset, info.LockToStartStation, info.LockToEndStation, info.ParentAlignmentHandle, info.LockMode, info.UpdateMode, info.Side });
				Assert.Equal(new[] { "1:1000:80:open", "2:1200:60:curves" },
					civ.DesignSpeeds.Select(d => d.SpeedNumber + ":" + d.Station + ":" + d.Value + ":" + d.Comment));

				// Every kind, in order, with its sub-entities and their data.
				Assert.Equal(new[]
				{
					CivAlignmentEntityType.Line, CivAlignmentEntityType.Arc, CivAlignmentEntityType.Spiral,
					CivAlignmentEntityType.SpiralCurveSpiral, CivAlignmentEntityType.SpiralLineSpiral,
					CivAlignmentEntityType.SpiralSpiralCurveSpiralSpiral, CivAlignmentEntityType.SpiralCurveSpiralCurveSpiral,
					CivAlignmentEntityType.SpiralCurveSpiralSpiralCurveSpiral, CivAlignmentEntityType.MultipleSegments,
					CivAlignmentEntityType.CurveLineCurve, CivAlignmentEntityType.CurveReverseCurve, CivAlignmentEntityType.CurveCurveReverseCurve
				}.Select(t => t.ToString()), civ.Entities.Select(e => e.EntityType.ToString()));
				// Ids are expected to run 1 to 12 in list order. Describe compares each
				// sub-entity's type, stations, point X, curve group and value. The host points are
				// compared unshifted, so the offset must reach the samples but not the sub-entity
				// points.
				for (int i = 0; i < entities.Length; i++)
				{
					Assert.Equal(i + 1, civ.Entities[i].EntityId);
					Assert.Equal(entities[i].StartStation, civ.Entities[i].StartStation);
					Assert.Equal(entities[i].EndStation, civ.Entities[i].EndStation);
					Assert.Equal(entities[i].SubEntities.Select(Describe), civ.Entities[i].SubEntities.Select(Describe));
				}
				Assert.Equal(1000, ((CivAlignmentEntityLine)civ.Entities[0]).Direction);
				Assert.Equal(1030, ((CivAlignmentEntityArc)civ.Entities[1]).Radius);
				Assert.Equal(1040, ((CivAlignmentEntitySpiral)civ.Entities[2]).AValue);
				var scs = (CivAlignmentEntitySCS)civ.Entities[3];
				Assert.Equal(new[] { 1050.0, 1060, 1070 }, new[] { scs.SpiralIn.AValue, scs.Arc.Radius, scs.SpiralOut.AValue });
				var sts = (CivAlignmentEntitySTS)civ.Entities[4];
				Assert.Equal(new[] { 1080.0, 1090, 1100 }, new[] { sts.SpiralIn.AValue, sts.Tangent.Direction, sts.SpiralOut.AValue });
				var sscss = (CivAlignmentEntitySSCSS)civ.Entities[5];
				Assert.Equal(new[] { 1110.0, 1120, 1130, 1140, 1150 }, new[] { sscss.Spiral1.AValue, sscss.Spiral2.AValue, sscss.Arc.Radius, sscss.Spiral3.AValue, sscss.Spiral4.AValue });
				var scscs = (CivAlignmentEntitySCSCS)civ.Entities[6];
				Assert.Equal(new[] { 1160.0, 1170, 1180, 1190, 1200 }, new[] { scscs.Spiral1.AValue, scscs.Arc1.Radius, scscs.Spiral2.AValue, scscs.Arc2.Radius, scscs.Spiral3.AValue });
				var scsscs = (CivAlignmentEntitySCSSCS)civ.Entities[7];
				Assert.Equal(new[] { 1210.0, 1220, 1230, 1240, 1250, 1260 }, new[] { scsscs.Spiral1.AValue, scsscs.Arc1.Radius, scsscs.Spiral2.AValue, scsscs.Spiral3.AValue, scsscs.Arc2.Radius, scsscs.Spiral4.AValue });
				Assert.Equal(CivAlignmentEntityMultipleSegmentsConstraintType.Multiple_Length, ((CivAlignmentEntityMultipleSegments)civ.Entities[8]).Constraint2);
				var ctc = (CivAlignmentEntityCTC)civ.Entities[9];
				Assert.Equal(new[] { 1290.0, 1300, 1310 }, new[] { ctc.Arc1.Radius, ctc.Tangent.Direction, ctc.Arc2.Radius });
				var crc = (CivAlignmentEntityCRC)civ.Entities[10];
				Assert.Equal(new[] { 1320.0, 1330 }, new[] { crc.Arc1.Radius, crc.Arc2.Radius });
				var ccrc = (CivAlignmentEntityCCRC)civ.Entities[11];
				Assert.Equal(new[] { 1340.0, 1350, 1360 }, new[] { ccrc.Arc1.Radius, ccrc.Arc2.Radius, ccrc.Arc3.Radius });

				// Samples: every sub-entity start and end (flagged), the tangent interval inside the first line
				// (1010, 1020) and the curve interval inside every arc (start + 5), in station order.
				var subs = entities.SelectMany(e => e.SubEntities).ToList();
				// Arcs are 10 long and start on multiples of 10, so the only multiple of 5
				// strictly inside each is start + 5: for example, 1035 for the arc at 1030.
				var arcMiddles = subs.OfType<AlignmentSubEntityArc>().Select(a => a.StartStation + 5).ToList();
				// These are each sub start plus the final end, 1370; chained subs need no other
				// ends. The lines of 10 and the spirals add nothing, because their next multiple
				// of 10 or 20 is their own start or end: the spiral from 1040 to 1050 has 1040 as
				// its start. A station that is both a boundary and a multiple is expected only
				// once.
				var boundaries = subs.Select(s => s.StartStation).Concat(new[] { 1370.0 }).ToList();
				Assert.Equal(boundaries.Concat(arcMiddles).Concat(new[] { 1010.0, 1020 }).OrderBy(s => s), civ.StationSamples.Select(s => s.Station));
				foreach (CivAlignmentStationSample sample in civ.StationSamples)
				{
					Assert.Equal(boundaries.Contains(sample.Station), sample.IsAlignmentSubEntityStartOrEnd);
					// A sample belongs to the sub it falls in, start included and end excluded.
					// 1370 lies at the last end, so the lookup falls back to the last sub.
					AlignmentSubEntity holder = subs.FirstOrDefault(s => s.StartStation <= sample.Station && sample.Station < s.EndStation) ?? subs.Last();
					Assert.Equal(holder.SubEntityType.ToString(), sample.AlignmentSubEntityType.ToString());
					// X and Y compare to 6 decimal places, which absorbs rounding from the north
					// bearing.
					Assert.Equal(600, sample.Coordinate.X, 6);
					Assert.Equal(sample.Station, sample.Coordinate.Y, 6);
					Assert.Equal(7, sample.Coordinate.Z);
					Assert.Equal(Math.PI / 2, sample.Bearing);
				}
				// Inside an arc the sample carries the arc's radius.
				Assert.Equal(1220, civ.StationSamples.At(1225).AlignmentRadius);
			}
		}

		/// <summary>
		/// Line with interval 10 from 12.5 to 40 adds 20 and 30. Arc with interval 4 from 20 to 32
		/// adds 24 and 28. Spiral with interval 3 from 1 to 7 adds 3 and 6. In each case both ends
		/// are also included, and 40, which is both an end and a multiple, appears once.
		/// </summary>
		[Theory]
		[InlineData(AlignmentSubEntityType.Line, 12.5, 40, new[] { 12.5, 20, 30, 40 })]
		[InlineData(AlignmentSubEntityType.Arc, 20, 32, new[] { 20.0, 24, 28, 32 })]
		[InlineData(AlignmentSubEntityType.Spiral, 1, 7, new[] { 1.0, 3, 6, 7 })]
		public void IntervalSamples_FallOnMultiplesOfTheKindsInterval_InsideTheSubEntity_EndExcluded(AlignmentSubEntityType kind, double start, double end, double[] expected)
		{
			// Three different intervals, so that a sub-entity sampled with another kind's interval shows.
			var parameters = CivilLayout.Parameters(tangent: 10, curve: 4, spiral: 3);
			var chain = new SubChain(start);
			AlignmentEntity entity = kind == AlignmentSubEntityType.Line ? new AlignmentLine().With(1, chain.L(end - start))
				: kind == AlignmentSubEntityType.Arc ? new AlignmentArc().With(1, chain.A(end - start))
				: (AlignmentEntity)new AlignmentSpiral().With(1, chain.S(end - start));

			// Export runs both steps, as the program does, and throws if Extract gives false.
			CivAlignment civ = CivilLayout.Straight(0, 0, entity).Export(parameters);

			Assert.Equal(expected, civ.StationSamples.Select(s => s.Station));
			// Only the two ends are flagged; interval samples are not.
			Assert.Equal(expected.Select(s => s == start || s == end), civ.StationSamples.Select(s => s.IsAlignmentSubEntityStartOrEnd));
			Assert.All(civ.StationSamples, s => Assert.Equal(kind.ToString(), s.AlignmentSubEntityType.ToString()));
		}

		[Fact]
		public void StationSharedByTwoSubEntities_TakesTheOneStartingThere_AndSamplesComeInStationOrder()
		{
			// Interval 5 for every kind, so samples fall every 5 stations whichever sub holds
			// them.
			var parameters = CivilLayout.Parameters(tangent: 5, curve: 5, spiral: 5);
			// The arc is listed before the line it follows.
			var arc = new AlignmentArc().With(2, new SubChain(10).A(10));
			var line = new AlignmentLine().With(1, new SubChain(0).L(10));

			// Straight takes 0 to 20 from the minimum and maximum over both entities, whatever
			// their order.
			CivAlignment civ = CivilLayout.Straight(0, 0, arc, line).Export(parameters);

			// 10 ends the line and starts the arc. It is expected once, as Arc, and the samples
			// must come out sorted although the arc was listed first.
			Assert.Equal(new[] { 0.0, 5, 10, 15, 20 }, civ.StationSamples.Select(s => s.Station));
			Assert.Equal(new[] { "Line", "Line", "Arc", "Arc", "Arc" }, civ.StationSamples.Select(s => s.AlignmentSubEntityType.ToString()));
			Assert.Equal(new[] { true, false, true, false, true }, civ.StationSamples.Select(s => s.IsAlignmentSubEntityStartOrEnd));
		}

		/// <summary>
		/// The named sub-entities carry values 1 to 6 apart from the single 0-10 line that With
		/// gives, so the output shows which named properties the reported type reads. An SCS
		/// reporting CurveSpiral takes Arc and SpiralOut. An SSCSS reporting CurveSpiralSpiral
		/// takes Spiral1 as in and Spiral2 as out. A type the kind cannot supply drops the entity.
		/// </summary>
		[Theory]
		[InlineData("SCS", AlignmentEntityType.Spiral, "Spiral A=1 scs=Scs_EE_EndDir_SE")]
		[InlineData("SCS", AlignmentEntityType.CurveSpiral, "CS arc=2 out=3 Scs_EE_EndDir_SE")]
		[InlineData("SCS", AlignmentEntityType.SpiralCurve, "SC in=1 arc=2 Scs_EE_EndDir_SE")]
		[InlineData("SCS", AlignmentEntityType.SpiralSpiral, "SS in=1 out=3 scs=Scs_EE_EndDir_SE sts=Undefined")]
		[InlineData("STS", AlignmentEntityType.LineSpiral, "TS tangent=4 out=3 Sts_CW_SE_EE")]
		[InlineData("STS", AlignmentEntityType.SpiralLine, "ST in=1 tangent=4 Sts_CW_SE_EE")]
		[InlineData("STS", AlignmentEntityType.SpiralSpiral, "SS in=1 out=3 scs=Undefined sts=Sts_CW_SE_EE")]
		[InlineData("SSCSS", AlignmentEntityType.SpiralSpiralCurve, "SSC s1=5 s2=6 arc=2 Ssc_Parameter_SE")]
		[InlineData("SSCSS", AlignmentEntityType.CurveSpiralSpiral, "CSS arc=2 in=5 out=6 Ssc_Parameter_SE")]
		[InlineData("SCS", AlignmentEntityType.SpiralLineSpiral, "skipped")]
		[InlineData("Line", AlignmentEntityType.Arc, "skipped")]
		public void EntityKindReportingAnotherType_GetsThatTypesExportShape_OrIsSkippedWhenItCannotReportIt(string kind, AlignmentEntityType reported, string expected)
		{
			using (OptionalData.On())
			{
				var spiralIn = new AlignmentSubEntitySpiral { A = 1 };
				var arc = new AlignmentSubEntityArc { Radius = 2 };
				var spiralOut = new AlignmentSubEntitySpiral { A = 3 };
				var tangent = new AlignmentSubEntityLine { Direction = 4 };
				var spiral1 = new AlignmentSubEntitySpiral { A = 5 };
				var spiral2 = new AlignmentSubEntitySpiral { A = 6 };
				AlignmentEntity entity =
					kind == "SCS" ? new AlignmentSCS { SpiralIn = spiralIn, Arc = arc, SpiralOut = spiralOut, Constraint2 = AlignmentSCSConstraintType.Scs_EE_EndDir_SE }
					: kind == "STS" ? new AlignmentSTS { SpiralIn = spiralIn, Tangent = tangent, SpiralOut = spiralOut, Constraint2 = AlignmentSTSConstraintType.Sts_CW_SE_EE }
					: kind == "SSCSS" ? new AlignmentSSCSS { Spiral1 = spiral1, Spiral2 = spiral2, Arc = arc, Constraint2 = AlignmentSSCSSConstraintType.Ssc_Parameter_SE }
					: (AlignmentEntity)new AlignmentLine();
				// The reported type replaces the kind's own; With, called next, leaves EntityType
				// as set.
				entity.EntityType = reported;
				entity.With(1, new SubChain(0).L(10));
				// The second entity shows that a skipped first entity does not stop the rest.
				var next = new AlignmentLine().With(2, new SubChain(10).L(10));
				var civ = new CivAlignment();

				Assert.True(new AlignmentEntityCollection(new[] { entity, next }).Extract(civ, new ExportParameters()));

				// Extract still gives true when an entity is skipped; only id 2 remains.
				Assert.Equal(expected == "skipped" ? new long[] { 2 } : new long[] { 1, 2 }, civ.Entities.Select(e => e.EntityId));
				Assert.Equal(expected, expected == "skipped" ? "skipped" : Describe(civ.Entities[0]));
			}
		}

		/// <summary>
		/// Tries the exported shapes one by one and formats the fields each carries; any other
		/// class gives its type name.
		/// </summary>
		private static string Describe(CivAlignmentEntity e)
		{
			if (e is CivAlignmentEntitySpiral sp) return "Spiral A=" + sp.AValue + " scs=" + sp.Constraint2SCS;
			if (e is CivAlignmentEntityCS cs) return "CS arc=" + cs.Arc.Radius + " out=" + cs.SpiralOut.AValue + " " + cs.Constraint2;
			if (e is CivAlignmentEntitySC sc) return "SC in=" + sc.SpiralIn.AValue + " arc=" + sc.Arc.Radius + " " + sc.Constraint2;
			// SS holds both constraint fields; only the one matching the source kind is expected
			// set, and the other is Undefined.
			if (e is CivAlignmentEntitySS ss) return "SS in=" + ss.SpiralIn.AValue + " out=" + ss.SpiralOut.AValue + " scs=" + ss.Constraint2SCS + " sts=" + ss.Constraint2STS;
			if (e is CivAlignmentEntityTS ts) return "TS tangent=" + ts.Tangent.Direction + " out=" + ts.SpiralOut.AValue + " " + ts.Constraint2;
			if (e is CivAlignmentEntityST st) return "ST in=" + st.SpiralIn.AValue + " tangent=" + st.Tangent.Direction + " " + st.Constraint2;
			if (e is CivAlignmentEntitySSC ssc) return "SSC s1=" + ssc.Spiral1.AValue + " s2=" + ssc.Spiral2.AValue + " arc=" + ssc.Arc.Radius + " " + ssc.Constraint2;
			if (e is CivAlignmentEntityCSS css) return "CSS arc=" + css.Arc.Radius + " in=" + css.SpiralIn.AValue + " out=" + css.SpiralOut.AValue + " " + css.Constraint2;
			return e.GetType().Name;
		}

		/// <summary>
		/// The reported type decides the exported class: a line reporting Arc becomes an arc and is
		/// marked failed, and an arc reporting Line becomes a line and is marked failed. The
		/// unknown type case gets the base class and is not failed. The zero-length arc stays an
		/// arc and is not failed, but it carries no detail.
		/// </summary>
		[Theory]
		[InlineData("line reporting Arc", typeof(CivAlignmentSubEntityArc), true)]
		[InlineData("arc reporting Line", typeof(CivAlignmentSubEntityLine), true)]
		[InlineData("unknown type", typeof(CivAlignmentSubEntity), false)]
		[InlineData("zero length", typeof(CivAlignmentSubEntityArc), false)]
		public void FaultySubEntity_IsKeptInItsPlace_FailedWhenItsClassContradictsItsType(string fault, Type expectedType, bool expectedFailed)
		{
			using (OptionalData.On())
			{
				AlignmentSubEntity faulty =
					fault == "line reporting Arc" ? new AlignmentSubEntityLine { SubEntityType = AlignmentSubEntityType.Arc }
					: fault == "arc reporting Line" ? new AlignmentSubEntityArc { SubEntityType = AlignmentSubEntityType.Line, Radius = 9 }
					: fault == "unknown type" ? new AlignmentSubEntityLine { SubEntityType = (AlignmentSubEntityType)9 }
					: (AlignmentSubEntity)new AlignmentSubEntityArc { Radius = 9 };
				faulty.StartStation = 10;
				// Stations 10 to 20 follow the line; in the zero-length case the sub starts and
				// ends at 10.
				faulty.EndStation = fault == "zero length" ? 10 : 20;
				faulty.CurveGroupIndex = "cg";
				var line = new SubChain(0).L(10);
				// With takes the entity's end from the faulty sub, so the entity spans 0 to 20, or
				// 0 to 10 in the zero-length case.
				var entity = new AlignmentLine().With(1, line, faulty);
				var civ = new CivAlignment();

				Assert.True(new AlignmentEntityCollection(new[] { entity }).Extract(civ, new ExportParameters()));

				// The faulty sub stays second, after the 0-10 line, in every case.
				var subs = civ.Entities.Single().SubEntities;
				Assert.Equal(2, subs.Count);
				Assert.Equal(10, subs[0].EndStation);
				Assert.Equal(expectedType, subs[1].GetType());
				Assert.Equal(expectedFailed, subs[1].ExtractionFailed);
				if (fault == "zero length")
				{
					// No detail is read from a sub-entity without length.
					Assert.Equal(0, ((CivAlignmentSubEntityArc)subs[1]).Radius);
					Assert.Null(subs[1].CurveGroupIndex);
				}
				else
				{
					Assert.Equal(new[] { 10.0, 20 }, new[] { subs[1].StartStation, subs[1].EndStation });
					Assert.Equal("cg", subs[1].CurveGroupIndex);
				}
			}
		}

		[Fact]
		public void PlainSitelessAlignment_CarriesNoSiteHandleAndNoOffsetInfo()
		{
			// IsSiteless is expected to override SiteId, giving handle 0. IsOffsetAlignment false
			// is expected to leave the offset info at 0, though OffsetAlignmentInfo holds 4 and
			// 0x51.
			var alignment = CivilLayout.Straight(0, 0, new AlignmentLine().With(1, new SubChain(0).L(10)));
			alignment.IsSiteless = true;
			alignment.SiteId = new Site { Handle = new Handle(0x71) }.ObjectId;
			alignment.IsOffsetAlignment = false;
			alignment.OffsetAlignmentInfo = new OffsetAlignmentInfo { NominalOffset = 4, ParentAlignmentId = new Alignment { Handle = new Handle(0x51) }.ObjectId };

			CivAlignment civ = alignment.Export(new ExportParameters());

			Assert.Equal(0, civ.SiteHandle);
			Assert.Equal(0, civ.OffsetAlignmentInfo.NominalOffset);
			Assert.Equal(0, civ.OffsetAlignmentInfo.ParentAlignmentHandle);
		}

		/// <summary>Gives the compound kind its sub-entities and wires its named sub-entity properties to them.</summary>
		private static AlignmentEntity Named(AlignmentEntity entity, int id, params AlignmentSubEntity[] s)
		{
			entity.With(id, s);
			// The casts are by position, so s must list the sub-entities in the kind's order, or a
			// cast throws InvalidCastException. Kinds not matched here, such as
			// AlignmentMultipleSegments, get no wiring.
			switch (entity)
			{
				case AlignmentSCS e: e.SpiralIn = (AlignmentSubEntitySpiral)s[0]; e.Arc = (AlignmentSubEntityArc)s[1]; e.SpiralOut = (AlignmentSubEntitySpiral)s[2]; break;
				case AlignmentSTS e: e.SpiralIn = (AlignmentSubEntitySpiral)s[0]; e.Tangent = (AlignmentSubEntityLine)s[1]; e.SpiralOut = (AlignmentSubEntitySpiral)s[2]; break;
				case AlignmentSSCSS e:
					e.Spiral1 = (AlignmentSubEntitySpiral)s[0]; e.Spiral2 = (AlignmentSubEntitySpiral)s[1]; e.Arc = (AlignmentSubEntityArc)s[2];
					e.Spiral3 = (AlignmentSubEntitySpiral)s[3]; e.Spiral4 = (AlignmentSubEntitySpiral)s[4]; break;
				case AlignmentSCSCS e:
					e.Spiral1 = (AlignmentSubEntitySpiral)s[0]; e.Arc1 = (AlignmentSubEntityArc)s[1]; e.Spiral2 = (AlignmentSubEntitySpiral)s[2];
					e.Arc2 = (AlignmentSubEntityArc)s[3]; e.Spiral3 = (AlignmentSubEntitySpiral)s[4]; break;
				case AlignmentSCSSCS e:
					e.Spiral1 = (AlignmentSubEntitySpiral)s[0]; e.Arc1 = (AlignmentSubEntityArc)s[1]; e.Spiral2 = (AlignmentSubEntitySpiral)s[2];
					e.Spiral3 = (AlignmentSubEntitySpiral)s[3]; e.Arc2 = (AlignmentSubEntityArc)s[4]; e.Spiral4 = (AlignmentSubEntitySpiral)s[5]; break;
				case AlignmentCTC e: e.Arc1 = (AlignmentSubEntityArc)s[0]; e.Tangent = (AlignmentSubEntityLine)s[1]; e.Arc2 = (AlignmentSubEntityArc)s[2]; break;
				case AlignmentCRC e: e.Arc1 = (AlignmentSubEntityArc)s[0]; e.Arc2 = (AlignmentSubEntityArc)s[1]; break;
				case AlignmentCCRC e: e.Arc1 = (AlignmentSubEntityArc)s[0]; e.Arc2 = (AlignmentSubEntityArc)s[1]; e.Arc3 = (AlignmentSubEntityArc)s[2]; break;
			}
			return entity;
		}

		private static string Describe(AlignmentSubEntity s)
		{
			// The value is chosen by class: radius for an arc, direction for a line, otherwise A;
			// any other class is cast to a spiral, so only these three may be passed.
			double value = s is AlignmentSubEntityArc ? ((AlignmentSubEntityArc)s).Radius
				: s is AlignmentSubEntityLine ? ((AlignmentSubEntityLine)s).Direction : ((AlignmentSubEntitySpiral)s).A;
			// Uses the same pipe-joined layout as the exported overload, so enum names and numbers
			// from both sides compare as plain strings.
			return string.Join("|", s.SubEntityType, s.StartStation, s.EndStation, s.StartPoint.X, s.EndPoint.X, s.CurveGroupIndex, value);
		}

		private static string Describe(CivAlignmentSubEntity s)
		{
			// Mirrors the host overload field for field, with AValue in place of A.
			double value = s is CivAlignmentSubEntityArc ? ((CivAlignmentSubEntityArc)s).Radius
				: s is CivAlignmentSubEntityLine ? ((CivAlignmentSubEntityLine)s).Direction : ((CivAlignmentSubEntitySpiral)s).AValue;
			return string.Join("|", s.SubEntityType, s.StartStation, s.EndStation, s.StartPoint.X, s.EndPoint.X, s.CurveGroupIndex, value);
		}
	}
}
