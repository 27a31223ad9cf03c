// Lays out host drawings (stubs/Host) for the alignment, profile and corridor extraction tests.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;

namespace CivilView.Tests.Corridors
{
	/// <summary>Sets the optional-data switches of AppGlobals and puts the old values back on Dispose.</summary>
	internal sealed class OptionalData : IDisposable
	{
		private readonly bool _entity, _subEntity, _profileEntity, _pvi;

		private OptionalData(bool on)
		{
			_entity = AppGlobals.IncludeAlignmentEntityData;
			_subEntity = AppGlobals.IncludeAlignmentSubEntityData;
			_profileEntity = AppGlobals.IncludeProfileEntityData;
			_pvi = AppGlobals.IncludeProfilePVIData;
			AppGlobals.IncludeAlignmentEntityData = on;
			AppGlobals.IncludeAlignmentSubEntityData = on;
			AppGlobals.IncludeProfileEntityData = on;
			AppGlobals.IncludeProfilePVIData = on;
		}

		public static OptionalData On() { return new OptionalData(true); }

		public static OptionalData Off() { return new OptionalData(false); }

		public void Dispose()
		{
			AppGlobals.IncludeAlignmentEntityData = _entity;
			AppGlobals.IncludeAlignmentSubEntityData = _subEntity;
			AppGlobals.IncludeProfileEntityData = _profileEntity;
			AppGlobals.IncludeProfilePVIData = _pvi;
		}
	}

	/// <summary>
	/// Sub-entities laid end to end from a start station. Their data is keyed to their start station so that
	/// a test can tell them apart: an arc's Radius, a line's Direction and a spiral's A are the start station,
	/// CurveGroupIndex is "cg" + start.
	/// </summary>
	internal sealed class SubChain
	{
		private double _at;

		public SubChain(double start) { _at = start; }

		public double At { get { return _at; } }

		public AlignmentSubEntityLine L(double length = 10)
		{
			var s = Place(new AlignmentSubEntityLine(), length);
			s.Direction = s.StartStation;
			return s;
		}

		public AlignmentSubEntityArc A(double length = 10)
		{
			var s = Place(new AlignmentSubEntityArc(), length);
			s.Radius = s.StartStation;
			return s;
		}

		public AlignmentSubEntitySpiral S(double length = 10)
		{
			var s = Place(new AlignmentSubEntitySpiral(), length);
			s.A = s.StartStation;
			return s;
		}

		private T Place<T>(T sub, double length) where T : AlignmentSubEntity
		{
			sub.StartStation = _at;
			sub.EndStation = _at + length;
			sub.StartPoint = new Point2d(_at, 0);
			sub.EndPoint = new Point2d(_at + length, 0);
			sub.CurveGroupIndex = "cg" + _at;
			_at += length;
			return sub;
		}
	}

	internal static class CivilLayout
	{
		/// <summary>Gives the entity its id, sub-entities and the station range they cover.</summary>
		public static T With<T>(this T entity, int id, params AlignmentSubEntity[] subs) where T : AlignmentEntity
		{
			entity.EntityId = id;
			entity.SubEntities.AddRange(subs);
			entity.StartStation = subs.First().StartStation;
			entity.EndStation = subs.Last().EndStation;
			entity.StartPoint = new Point2d(entity.StartStation, 0);
			entity.EndPoint = new Point2d(entity.EndStation, 0);
			return entity;
		}

		/// <summary>A straight alignment from (x, y) heading east (Bearing 0) over the entities' stations.</summary>
		public static Alignment Straight(double x, double y, params AlignmentEntity[] entities)
		{
			var alignment = new Alignment
			{
				Handle = new Handle(0xA1),
				StartingStation = entities.Min(e => e.StartStation),
				EndingStation = entities.Max(e => e.EndStation),
				StartPoint = new Point2d(x, y)
			};
			foreach (var entity in entities) alignment.Entities.Add(entity);
			return alignment;
		}

		public static ExportParameters Parameters(double tangent, double curve, double spiral, double defaultElevation = 0)
		{
			return new ExportParameters
			{
				AlignmentIntervalTangent = tangent,
				AlignmentIntervalCurve = curve,
				AlignmentIntervalSpiral = spiral,
				DefaultElevation = defaultElevation
			};
		}

		/// <summary>CreateCivilizedObject and Extract, as the program runs them.</summary>
		public static CivAlignment Export(this Alignment alignment, ExportParameters parameters)
		{
			CivAlignment civ = alignment.CreateCivilizedObject(null, 0, parameters);
			Assert(alignment.Extract(civ, parameters));
			return civ;
		}

		public static CivAlignmentStationSample At(this IEnumerable<CivAlignmentStationSample> samples, double station)
		{
			return samples.Single(s => s.Station == station);
		}

		public static T WithRange<T>(this T entity, int id, double start, double end, double startElevation, double endElevation) where T : ProfileEntity
		{
			entity.EntityId = id;
			entity.StartStation = start;
			entity.EndStation = end;
			entity.StartElevation = startElevation;
			entity.EndElevation = endElevation;
			return entity;
		}

		private static void Assert(bool condition)
		{
			if (!condition) throw new InvalidOperationException("Extract gave false.");
		}
	}
}
