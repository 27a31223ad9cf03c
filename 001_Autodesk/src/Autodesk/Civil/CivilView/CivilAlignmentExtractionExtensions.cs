/*
 * Converts Civil 3D alignments and their profiles into Civ* export objects and samples them at
 * chosen stations. CreateCivilizedObject fills an alignment's header. Extract on the alignment
 * then copies its properties and calls the entity-collection Extract, which uses Create to pick a
 * per-type Extract for each entity and its sub-entities. It next builds station samples at
 * sub-entity boundaries and at fixed intervals, stored in ascending station order. The Profile
 * Extract runs afterwards against that filled CivAlignment: it copies profile entities, merges the
 * alignment's samples with samples at profile entity boundaries and adds elevation, grade and
 * radius to each. Almost every property read sits in its own empty catch, so one unreadable value
 * leaves its field at the default instead of stopping the export.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

using Ignytion.Math.Core;
using Ignytion.Math.Geometry3D;

using Autodesk.CVE.Data.Civil;

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// Static extension class with no fields of its own; every method writes into a Civ object it
    /// is given or creates, and the detail copies are gated by the AppGlobals include switches.
    /// </summary>
    public static class CivilAlignmentExtractionExtensions
    {
        #region Helper Methods
        /// <summary>
        /// Returns every multiple of interval from the first one at or above startStation up to,
        /// but not including, endStation. Example: start 12.3, end 57, interval 20 gives
        /// ceil(0.615) = 1, so 20 and 40; 60 fails the &lt; 57 test. A start on an exact multiple
        /// is included, the end never is. An interval of zero gives an empty list, because start /
        /// 0 times 0 is NaN and NaN &lt; endStation is false.
        /// </summary>
        private static IEnumerable<double> GetIntervalStationRange(double startStation, double endStation, double interval)
        {
            // The stations are collected into a list up front, so the caller enumerates a finished
            // sequence and not a generator.
            List<double> stations = new List<double>();

            // Each station comes from repeated addition rather than k * interval, so with a
            // fractional interval later values can drift slightly off exact multiples. The
            // sampling loops use these values as exact dictionary keys.
            for (double station = Math.Ceiling(startStation / interval) * interval; station < endStation; station += interval) stations.Add(station);

            return stations;
        }

        /// <summary>
        /// Fills profile data on sample and returns the elevation for station, or defaultElevation
        /// when no profile entity touches it. Pass one looks at entities that start or end exactly
        /// at station and sets the boundary flag. Pass two looks at entities that strictly contain
        /// it. In either pass the first Circular or ParabolaSymmetric match records its radius and
        /// returns at once. A tangent or asymmetric match only sets type, grade and elevation, and
        /// the loop goes on, so a later match can overwrite them.
        /// </summary>
        private static double ProvideStationSampleWithProfileDetails(CivAlignmentStationSample sample, Profile profile, CivProfile civProfile, double station, double defaultElevation)
        {
            // This value stays the result when neither loop finds an entity at or around the
            // station.
            double elevation = defaultElevation;

            // The match uses exact double equality. It holds for stations taken from the profile
            // entities' own StartStation and EndStation values, which is how the profile pass
            // builds its boundary samples.
            foreach (CivProfileEntity profEntity in civProfile.Entities.Where(entity => station == entity.StartStation || station == entity.EndStation))
            {
                // Set on any exact boundary match, even when the second loop later overwrites the
                // entity type.
                sample.IsProfileEntityStartOrEnd = true;
                sample.ProfileEntityType = profEntity.EntityType;
                elevation = profile.ElevationAt(station);

                // At an entity boundary GradeAt may throw. The empty catch keeps whatever Grade
                // the sample already had, for instance one copied from an existing alignment
                // sample.
                try
                {
                    sample.Grade = profile.GradeAt(station);
                }
                catch { }

                // Only the two curve types carry a radius. Returning here keeps a curve's radius
                // and type from being overwritten by a tangent that meets it at the same station.
                switch (profEntity.EntityType)
                {
                    case CivProfileEntityType.Circular:
                        sample.ProfileRadius = (profEntity as CivProfileEntityCircular).Radius;
                        return elevation;
                    case CivProfileEntityType.ParabolaSymmetric:
                        sample.ProfileRadius = (profEntity as CivProfileEntityParabolaSymmetric).Radius;
                        return elevation;
                }
            }

            // This pass still runs after a boundary match that found no curve. A strictly
            // containing entity would then replace the type, grade and elevation set above, though
            // not the boundary flag.
            foreach (CivProfileEntity profEntity in civProfile.Entities.Where(entity => station > entity.StartStation && station < entity.EndStation))
            {
                sample.ProfileEntityType = profEntity.EntityType;
                // Unlike the boundary pass, this grade read has no try, so an exception from
                // GetGrade at an interior station reaches the caller.
                sample.Grade = profile.GradeAt(station);
                elevation = profile.ElevationAt(station);

                switch (profEntity.EntityType)
                {
                    case CivProfileEntityType.Circular:
                        sample.ProfileRadius = (profEntity as CivProfileEntityCircular).Radius;
                        return elevation;
                    case CivProfileEntityType.ParabolaSymmetric:
                        sample.ProfileRadius = (profEntity as CivProfileEntityParabolaSymmetric).Radius;
                        return elevation;
                }
            }
            // Reached when no curve entity matched. The value is either the last profile elevation
            // set by a tangent or asymmetric match, or the default.
            return elevation;
        }

        /// <summary>
        /// Builds one station sample for the alignment pass (profile and civProfile null) or the
        /// profile pass (both set). With a profile, stations outside the alignment range give null;
        /// without one a sample is always returned. The result starts as
        /// existingSample.GetDeepCopy() when a base sample is given, otherwise as a new sample. It
        /// then gets profile detail when the station lies inside the profile range, plan position
        /// from PointLocation, the optional global offset, and the alignment radius.
        /// </summary>
        private static CivAlignmentStationSample CreateStationSample(
            Alignment alignment,
            CivAlignment civAlignment,
            Profile profile,
            CivProfile civProfile,
            double station,
            double offset,
            double tolerance,
            CivAlignmentStationSample existingSample,
            ExportParameters parameters
        )
        {
            // The range check applies only when both profile objects are present, so
            // alignment-only sampling accepts any station it is handed.
            if (profile != null && civProfile != null)
            {
                // Returning null tells every caller to skip the station. Each call site tests for
                // null before adding to its dictionary.
                if (station < civAlignment.StartingStation || station > civAlignment.EndingStation) return null;
            }

            double elevation = parameters.DefaultElevation;

            // All later writes go to the object GetDeepCopy returns rather than to existingSample,
            // so the alignment's own StationSamples entries are not written through this method.
            CivAlignmentStationSample civSample = existingSample != null ? existingSample.GetDeepCopy() : new CivAlignmentStationSample();

            // use the profile to discover station elevation if where profile entity definitions are available
            if (profile != null && civProfile != null && station >= civProfile.StartingStation && station <= civProfile.EndingStation)
            {
                // provide station sample with any discovered profile entity details
                elevation = ProvideStationSampleWithProfileDetails(civSample, profile, civProfile, station, parameters.DefaultElevation);

                // check if the station lies on an existing alignment sample
                if (existingSample == null && civSample.IsProfileEntityStartOrEnd)
                {
                    // extract the proper subentity type
                    CivAlignmentStationSample afterSample = civAlignment.GetSampleAfterStation(station);
                    // Only brand-new samples at a profile entity boundary reach here, since they
                    // have no alignment sample to inherit from. They take the sub-entity type of
                    // the sample GetSampleAfterStation returns, and keep the default when that
                    // call gives null.
                    if (afterSample != null) civSample.AlignmentSubEntityType = afterSample.AlignmentSubEntityType;
                }
            }

            double easting = 0, northing = 0, bearing = 0;
            // Offset and tolerance come from the caller, and every call site passes 0 and 0.
            // Easting and northing are plan coordinates; elevation comes from the profile step
            // above, so the coordinate built below mixes both sources.
            alignment.PointLocation(station, offset, tolerance, ref easting, ref northing, ref bearing);

            // apply offset if needed
            if (parameters.UseGlobalOffset)
            {
                // Only X and Y of the global offset are applied; elevation is untouched. Example:
                // easting 1000 with GlobalOffset.X of -500 becomes 500.
                easting += parameters.GlobalOffset.X;
                northing += parameters.GlobalOffset.Y;
            }

            // Station and bearing are always overwritten, so a copied base sample ends up with
            // this call's values even if it held others.
            civSample.Station = station;
            civSample.Bearing = bearing;
            civSample.Coordinate = new Vec3D(easting, northing, elevation);

            // GetInstantaneousRadius may throw, for instance where no radius can be found. The
            // catch leaves AlignmentRadius as it was copied from the base sample, or at its
            // default for a new sample.
            try { civSample.AlignmentRadius = alignment.GetInstantaneousRadius(station); }
            catch { }

            return civSample;
        }
        #endregion

        /// <summary>
        /// Creates the header record for an alignment: names, layer, handle, a fresh key, tree
        /// position and relations to site, design check set and child offset alignments. It copies
        /// no geometry or samples; Extract fills those later and reads IsOffsetAlignment, which is
        /// set here, so this must run first.
        /// </summary>
        public static CivAlignment CreateCivilizedObject(this Alignment obj, CivItem parent, int index, ExportParameters parameters)
        {
            CivAlignment civObj = new CivAlignment();

            // Head fields are copied as the API returns them, with no null or empty checks.
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            // A new random Guid on every call, so converting the same alignment twice gives two
            // different keys. UniqueHandle above is what stays the same between runs.
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.AlignmentType = obj.AlignmentType.Civilize();
            civObj.IsSiteless = obj.IsSiteless;
            civObj.IsOffsetAlignment = obj.IsOffsetAlignment;
            // Read for every alignment, siteless or not, so the value stored depends on whatever
            // DesignCheckSetId holds when no check set is in use.
            civObj.DesignCheckSetHandle = obj.DesignCheckSetId.Handle.Value;

            // A siteless alignment has no site, so SiteHandle keeps its default rather than
            // reading SiteId.
            if (!obj.IsSiteless)
            {
                civObj.SiteHandle = obj.SiteId.Handle.Value;
            }

            // create the amalgamated child collections
            foreach (ObjectId offsetAlignmentId in obj.GetChildOffsetAlignmentIds(false)) civObj.StaticChildOffsetAlignmentHandles.Add(offsetAlignmentId.Handle.Value);
            // Two separate calls fill the two lists: the false argument feeds the static handle
            // list above, the true argument this dynamic one. A handle returned by both calls ends
            // up in both lists.
            foreach (ObjectId offsetAlignmentId in obj.GetChildOffsetAlignmentIds(true)) civObj.DynamicChildOffsetAlignmentHandles.Add(offsetAlignmentId.Handle.Value);

            // extract the boundary from the bounds of the object
            if (obj.Bounds.HasValue)
            {
                // Both corners of the geometric extents are applied to one Boundary. When Bounds
                // has no value the alignment keeps no boundary at all.
                Boundary boundary = new Boundary();
                boundary.Apply(obj.Bounds.Value.MinPoint.X, obj.Bounds.Value.MinPoint.Y, obj.Bounds.Value.MinPoint.Z);
                boundary.Apply(obj.Bounds.Value.MaxPoint.X, obj.Bounds.Value.MaxPoint.Y, obj.Bounds.Value.MaxPoint.Z);
                civObj.Boundary = boundary;
            }

            return civObj;
        }

        /// <summary>
        /// Fills civObj from the alignment in a fixed order: scalar properties, the offset
        /// reference point, offset-alignment info, design speeds, entities and sub-entities, then
        /// station samples. Sampling needs the entity pass first, because it walks civObj.Entities
        /// and their sub-entity stations. It always returns true; failures show up as default
        /// fields, skipped entities or exceptions.
        /// </summary>
        public static bool Extract(this Alignment obj, CivAlignment civObj, ExportParameters parameters)
        {
            // Reading CreationMode can throw. The empty catch leaves AlignmentCreationType at its
            // default, and that default decides the offset-info test below.
            try
            {
                civObj.AlignmentCreationType = obj.CreationMode.Civilize();
            }
            catch { }

            // These values are copied directly with no try, so an exception from any of them ends
            // the whole extraction.
            civObj.StartingStation = obj.StartingStation;
            civObj.EndingStation = obj.EndingStation;
            civObj.Length = obj.Length;
            civObj.HasRoundabout = obj.HasRoundabout;
            civObj.UseDesignCheckSet = obj.UseDesignCheckSet;
            civObj.UseDesignCriteriaFile = obj.UseDesignCriteriaFile;
            civObj.UseDesignSpeed = obj.UseDesignSpeed;
            civObj.ReferencePointStation = obj.ReferencePointStation;
            civObj.StationIndexIncrement = obj.StationIndexIncrement;
            civObj.StyleName = obj.StyleName;
            civObj.CriteriaFileName = obj.CriteriaFileName;

            // The reference point gets the same X/Y global offset as the sampled coordinates, so
            // both share one shifted frame.
            double easting = obj.ReferencePoint.X, northing = obj.ReferencePoint.Y;

            // check for offset
            if (parameters.UseGlobalOffset)
            {
                easting += parameters.GlobalOffset.X;
                northing += parameters.GlobalOffset.Y;
            }

            civObj.ReferencePoint = new Vec2D(easting, northing);

            // Offset info is copied only for offset alignments not created as FreeForm.
            // IsOffsetAlignment comes from CreateCivilizedObject, and the creation type comes from
            // the guarded read above.
            if (civObj.IsOffsetAlignment && civObj.AlignmentCreationType != CivAlignmentCreationType.FreeForm)
            {
                civObj.OffsetAlignmentInfo.LockToStartStation = obj.OffsetAlignmentInfo.LockToStartStation;
                civObj.OffsetAlignmentInfo.LockToEndStation = obj.OffsetAlignmentInfo.LockToEndStation;
                civObj.OffsetAlignmentInfo.NominalOffset = obj.OffsetAlignmentInfo.NominalOffset;
                civObj.OffsetAlignmentInfo.ParentAlignmentHandle = obj.OffsetAlignmentInfo.ParentAlignmentId.Handle.Value;
                civObj.OffsetAlignmentInfo.LockMode = obj.OffsetAlignmentInfo.LockMode.Civilize();
                civObj.OffsetAlignmentInfo.UpdateMode = obj.OffsetAlignmentInfo.UpdateMode.Civilize();
                civObj.OffsetAlignmentInfo.Side = obj.OffsetAlignmentInfo.Side.Civilize();
            }
             
            // add design speeds
            foreach (DesignSpeed designSpeed in obj.DesignSpeeds)
            {
                // Design speeds are copied in the order the collection enumerates them, one
                // CivDesignSpeed each, with no sorting or de-duplication.
                civObj.DesignSpeeds.Add(new CivDesignSpeed(designSpeed.Station, designSpeed.Value, designSpeed.SpeedNumber, designSpeed.Comment));
            }

            // extract the child alignment entities
            Extract(obj.Entities, civObj, parameters);

            // Samples are keyed by exact station value, and the first sample stored for a station
            // is kept. Because boundary passes run before the interval pass, boundary flags
            // survive when an interval station lands on the same value.
            Dictionary<double, CivAlignmentStationSample> nonProfileStations = new Dictionary<double, CivAlignmentStationSample>();

            // discover the subent stations that start alignment entities
            for (int i = 0; i < civObj.Entities.Count; i++)
            {
                CivAlignmentEntity entity = civObj.Entities[i];
                for (int j = 0; j < entity.SubEntities.Count; j++)
                {
                    CivAlignmentSubEntity subEnt = entity.SubEntities[j];
                    double station = subEnt.StartStation;
                    if (!nonProfileStations.ContainsKey(station))
                    {
                        // Profile and civProfile are null, so the alignment range test is skipped
                        // and a sample is always returned here; the null check below never skips a
                        // station in this pass.
                        CivAlignmentStationSample sample = CreateStationSample(obj, civObj, null, null, station, 0, 0, null, parameters);
                        if (sample != null)
                        {
                            // The type comes from the sub-entity being walked, not from
                            // PointLocation, so on a shared station the first sub-entity visited
                            // decides it.
                            sample.AlignmentSubEntityType = subEnt.SubEntityType;
                            sample.IsAlignmentSubEntityStartOrEnd = true;
                            nonProfileStations.Add(station, sample);
                        }
                    }
                }
            }

            // discover the subent stations that end alignment entities
            for (int i = 0; i < civObj.Entities.Count; i++)
            {
                // Second pass: sub-entity ends. In the line/arc example, 100 already exists tagged
                // Arc and is skipped; 250 is added tagged Arc. A shared boundary therefore keeps
                // the type of the sub-entity that starts there.
                CivAlignmentEntity entity = civObj.Entities[i];
                for (int j = 0; j < entity.SubEntities.Count; j++)
                {
                    CivAlignmentSubEntity subEnt = entity.SubEntities[j];
                    // Only ends not matched exactly by some start become new samples. This is
                    // usually just the last end of the alignment, plus ends at gaps between
                    // sub-entities.
                    double station = subEnt.EndStation;
                    if (!nonProfileStations.ContainsKey(station))
                    {
                        CivAlignmentStationSample sample = CreateStationSample(obj, civObj, null, null, station, 0, 0, null, parameters);
                        if (sample != null)
                        {
                            sample.AlignmentSubEntityType = subEnt.SubEntityType;
                            sample.IsAlignmentSubEntityStartOrEnd = true;
                            nonProfileStations.Add(station, sample);
                        }
                    }
                }
            }

            // discover the interval stations for all alignment entities
            for (int i = 0; i < civObj.Entities.Count; i++)
            {
                CivAlignmentEntity entity = civObj.Entities[i];
                for (int j = 0; j < entity.SubEntities.Count; j++)
                {
                    CivAlignmentSubEntity subEnt = entity.SubEntities[j];

                    // Sub-entity types other than Arc, Line and Spiral are sampled every 1 station
                    // unit.
                    double interval = 1;

                    switch (subEnt.SubEntityType)
                    {
                        case CivAlignmentSubEntityType.Arc:
                            interval = parameters.AlignmentIntervalCurve;
                            break;
                        case CivAlignmentSubEntityType.Line:
                            interval = parameters.AlignmentIntervalTangent;
                            break;
                        case CivAlignmentSubEntityType.Spiral:
                            interval = parameters.AlignmentIntervalSpiral;
                            break;
                    }

                    // Each sub-entity's own range is used, so intervals restart at every
                    // sub-entity: the grid is multiples of the interval, not offsets from the
                    // sub-entity start.
                    foreach (double station in GetIntervalStationRange(subEnt.StartStation, subEnt.EndStation, interval))
                    {
                        if (!nonProfileStations.ContainsKey(station))
                        {
                            CivAlignmentStationSample sample = CreateStationSample(obj, civObj, null, null, station, 0, 0, null, parameters);
                            if (sample != null)
                            {
                                // No boundary flag is set here; only samples from the first two
                                // passes have IsAlignmentSubEntityStartOrEnd.
                                sample.AlignmentSubEntityType = subEnt.SubEntityType;
                                nonProfileStations.Add(station, sample);
                            }
                        }
                    }
                }
            }

            // store the nonprofileStations in order
            double[] nonProfStations = new double[nonProfileStations.Count];
            // Dictionary enumeration order is not sorted, so keys are copied into an array and
            // sorted before the samples are stored.
            int position = 0;
            foreach (KeyValuePair<double, CivAlignmentStationSample> nonProfileStation in nonProfileStations)
            {
                nonProfStations[position] = nonProfileStation.Key;
                position++;
            }
            // Ascending station order is what the profile pass relies on when it treats
            // StationSamples.First() and Last() as the alignment's extremes.
            Array.Sort(nonProfStations);
            // Samples are appended after anything already in StationSamples; the list is not
            // cleared first.
            foreach (double station in nonProfStations) civObj.StationSamples.Add(nonProfileStations[station]);

            // Always true; no path in this method returns false.
            return true;
        }

        #region Civil Alignment Entities Extraction
        /// <summary>
        /// Converts each alignment entity, and then its sub-entities, into civObj.Entities. Null
        /// entities, curves whose start or end station cannot be read, and entities Create does not
        /// recognise are skipped together with their sub-entities. A sub-entity whose length cannot
        /// be read is skipped; a zero-length one is kept with stations only. Always returns true.
        /// </summary>
        public static bool Extract(this AlignmentEntityCollection obj, CivAlignment civObj, ExportParameters parameters)
        {
            foreach (AlignmentEntity alnEnt in obj)
            {
                // A null entry is skipped rather than stored, so entity indexes in civObj do not
                // match positions in the source collection.
                if (alnEnt == null) continue;

                // -1 marks a neighbour that could not be read, for example at the first or last
                // entity.
                int entityBefore = -1, entityAfter = -1;

                try { entityBefore = alnEnt.EntityBefore; } catch { }
                try { entityAfter = alnEnt.EntityAfter; } catch { }

                // check if the AlignmentEntity's station range is null
                AlignmentCurve curveCheck = alnEnt as AlignmentCurve;
                // The station properties are read only to see whether they throw; the values are
                // discarded.
                if (curveCheck != null)
                {
                    bool nullStart = false, nullEnd = false;
                    try { double x = curveCheck.StartStation; } catch { nullStart = true; }
                    try { double x = curveCheck.EndStation; } catch { nullEnd = true; }

                    // A curve with either station unreadable is skipped entirely, because the
                    // sampling loops in Extract depend on sub-entity stations.
                    if (nullStart || nullEnd) continue;
                }

                // Null comes back for an unrecognised runtime type or a mismatch between type and
                // EntityType. Such an entity contributes nothing, not even its sub-entities.
                CivAlignmentEntity civEntity = alnEnt.Create(parameters);
                if (civEntity != null)
                {
                    civEntity.EntityId = alnEnt.EntityId;
                    civEntity.Constraint1 = alnEnt.Constraint1.Civilize();
                    civEntity.EntityBefore = entityBefore;
                    civEntity.EntityAfter = entityAfter;

                    // check if this is a curve and fill in the additional data
                    AlignmentCurve alnCurve = alnEnt as AlignmentCurve;
                    // Only AlignmentCurve entities get stations, length, design speed and end
                    // points. Any other entity keeps the defaults for these fields.
                    if (alnCurve != null)
                    {
                        civEntity.StartStation = alnCurve.StartStation;
                        civEntity.EndStation = alnCurve.EndStation;
                        civEntity.Length = alnCurve.Length;
                        civEntity.HighestDesignSpeed = alnCurve.HighestDesignSpeed;

                        civEntity.StartPoint = new Vec2D(alnCurve.StartPoint.X, alnCurve.StartPoint.Y);
                        civEntity.EndPoint = new Vec2D(alnCurve.EndPoint.X, alnCurve.EndPoint.Y);
                    }

                    // The entity is added before its sub-entities are filled. Later writes go
                    // through the same reference, so the stored entity sees them.
                    civObj.Entities.Add(civEntity);

                    // Sub-entities are read by index from 0 to SubEntityCount - 1, using the
                    // entity's indexer.
                    for (int k = 0; k < alnEnt.SubEntityCount; k++)
                    {
                        CivAlignmentSubEntity civSubEntity;

                        AlignmentSubEntity subEntity = alnEnt[k];

                        bool lengthUnreadable = false;
                        // This is only a probe; a sub-entity whose Length throws is left out of
                        // SubEntities altogether.
                        try { double x = subEntity.Length; } catch { lengthUnreadable = true; }

                        if (lengthUnreadable) continue;

                        switch (subEntity.SubEntityType)
                        {
                            case AlignmentSubEntityType.Arc:

                                // The Civ type follows SubEntityType. The cast below uses the API
                                // class, and if it fails, ExtractionFailed is set on an otherwise
                                // empty object.
                                civSubEntity = new CivAlignmentSubEntityArc();

                                // A zero-length sub-entity is still added, with its stations
                                // but no detail.
                                if (subEntity.Length != 0)
                                {
                                    AlignmentSubEntityArc alnSubArc = subEntity as AlignmentSubEntityArc;
                                    if (alnSubArc != null)
                                    {
                                        alnSubArc.Extract(civSubEntity as CivAlignmentSubEntityArc, civEntity, parameters);
                                    }
                                    else
                                    {
                                        // The object is still added and given stations below, so a
                                        // failed sub-entity still takes part in station sampling.
                                        civSubEntity.ExtractionFailed = true;
                                    }
                                }

                                break;
                            case AlignmentSubEntityType.Line:

                                civSubEntity = new CivAlignmentSubEntityLine();

                                if (subEntity.Length != 0)
                                {
                                    AlignmentSubEntityLine alnSubLine = subEntity as AlignmentSubEntityLine;
                                    if (alnSubLine != null)
                                    {
                                        alnSubLine.Extract(civSubEntity as CivAlignmentSubEntityLine, civEntity, parameters);
                                    }
                                    else
                                    {
                                        civSubEntity.ExtractionFailed = true;
                                    }
                                }

                                break;
                            case AlignmentSubEntityType.Spiral:

                                civSubEntity = new CivAlignmentSubEntitySpiral();

                                if (subEntity.Length != 0)
                                {
                                    AlignmentSubEntitySpiral alnSubSpiral = subEntity as AlignmentSubEntitySpiral;
                                    if (alnSubSpiral != null)
                                    {
                                        alnSubSpiral.Extract(civSubEntity as CivAlignmentSubEntitySpiral, civEntity, parameters);
                                    }
                                    else
                                    {
                                        civSubEntity.ExtractionFailed = true;
                                    }
                                }

                                break;
                            default:
                                // An unknown sub-entity type becomes a plain CivAlignmentSubEntity
                                // with no type-specific data, yet still gets stations and, if it
                                // has length, points.
                                civSubEntity = new CivAlignmentSubEntity();
                                break;
                        }

                        // Added before its stations are set; the assignments below write through
                        // the same reference.
                        civEntity.SubEntities.Add(civSubEntity);

                        // Stations are copied for every sub-entity, as the sampling loops in Extract
                        // read them; points only for sub-entities with length. Curve group indexes
                        // are also gated by the sub-entity data setting, and each read is guarded
                        // on its own.
                        civSubEntity.StartStation = subEntity.StartStation;
                        civSubEntity.EndStation = subEntity.EndStation;
                        if (subEntity.Length != 0)
                        {
                            civSubEntity.Length = subEntity.Length;

                            civSubEntity.StartPoint = new Vec2D(subEntity.StartPoint.X, subEntity.StartPoint.Y);
                            civSubEntity.EndPoint = new Vec2D(subEntity.EndPoint.X, subEntity.EndPoint.Y);

                            // set curve group properties
                            if (AppGlobals.IncludeAlignmentSubEntityData)
                            {
                                try
                                {
                                    civSubEntity.CurveGroupIndex = subEntity.CurveGroupIndex;
                                }
                                catch { }

                                try
                                {
                                    civSubEntity.CurveGroupSubEntityIndex = subEntity.CurveGroupSubEntityIndex;
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Picks the per-type Extract from the upper-cased runtime class name, and then only for
        /// the EntityType values listed for that class. Example: an AlignmentSCS with EntityType
        /// SpiralCurveSpiral goes to the AlignmentSCS Extract, but one whose EntityType is none of
        /// the five listed returns null. An unknown class name, a failed cast or an unlisted
        /// EntityType all give null.
        /// </summary>
        public static CivAlignmentEntity Create(this AlignmentEntity obj, ExportParameters parameters)
        {
            // GetType() gives the concrete runtime class, so a class named other than those listed
            // falls to the default branch, even if it derives from one of them.
            string type = obj.GetType().Name.ToUpperInvariant();

            switch (type)
            {
                // Each case repeats the type test with an as-cast, so a name match on an unrelated
                // class still yields null rather than an invalid cast.
                case "ALIGNMENTLINE":
                    AlignmentLine aLine = obj as AlignmentLine;
                    if (aLine != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.Line:
                                return aLine.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTARC":
                    AlignmentArc aArc = obj as AlignmentArc;
                    if (aArc != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.Arc:
                                return aArc.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTSPIRAL":
                    AlignmentSpiral aSpiral = obj as AlignmentSpiral;
                    if (aSpiral != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.Spiral:
                                return aSpiral.Extract(parameters);
                        }
                    }
                    break;
                // Five entity types route to the same call; the AlignmentSCS Extract switches on
                // EntityType again to build the matching Civ type.
                case "ALIGNMENTSCS":
                    AlignmentSCS aSCS = obj as AlignmentSCS;
                    if (aSCS != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.Spiral:
                                return aSCS.Extract(parameters);
                            case AlignmentEntityType.CurveSpiral:
                                return aSCS.Extract(parameters);
                            case AlignmentEntityType.SpiralCurve:
                                return aSCS.Extract(parameters);
                            case AlignmentEntityType.SpiralCurveSpiral:
                                return aSCS.Extract(parameters);
                            case AlignmentEntityType.SpiralSpiral:
                                return aSCS.Extract(parameters);
                        }
                    }
                    break;
                // SpiralSpiral is accepted here and under the SCS class. Each class's Extract
                // builds a CivAlignmentEntitySS but sets a different constraint field.
                case "ALIGNMENTSTS":
                    AlignmentSTS aSTS = obj as AlignmentSTS;
                    if (aSTS != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.LineSpiral:
                                return aSTS.Extract(parameters);
                            case AlignmentEntityType.SpiralLine:
                                return aSTS.Extract(parameters);
                            case AlignmentEntityType.SpiralLineSpiral:
                                return aSTS.Extract(parameters);
                            case AlignmentEntityType.SpiralSpiral:
                                return aSTS.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTSSCSS":
                    AlignmentSSCSS aSSCSS = obj as AlignmentSSCSS;
                    if (aSSCSS != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.SpiralSpiralCurve:
                                return aSSCSS.Extract(parameters);
                            case AlignmentEntityType.SpiralSpiralCurveSpiralSpiral:
                                return aSSCSS.Extract(parameters);
                            case AlignmentEntityType.CurveSpiralSpiral:
                                return aSSCSS.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTSCSCS":
                    AlignmentSCSCS aSCSCS = obj as AlignmentSCSCS;
                    if (aSCSCS != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.SpiralCurveSpiralCurveSpiral:
                                return aSCSCS.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTSCSSCS":
                    AlignmentSCSSCS aSCSSCS = obj as AlignmentSCSSCS;
                    if (aSCSSCS != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.SpiralCurveSpiralSpiralCurveSpiral:
                                return aSCSSCS.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTMULTIPLESEGMENTS":
                    AlignmentMultipleSegments aSegs = obj as AlignmentMultipleSegments;
                    if (aSegs != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.MultipleSegments:
                                return aSegs.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTCTC":
                    AlignmentCTC aCTC = obj as AlignmentCTC;
                    if (aCTC != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.CurveLineCurve:
                                return aCTC.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTCRC":
                    AlignmentCRC aCRC = obj as AlignmentCRC;
                    if (aCRC != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.CurveReverseCurve:
                                return aCRC.Extract(parameters);
                        }
                    }
                    break;
                case "ALIGNMENTCCRC":
                    AlignmentCCRC aCCRC = obj as AlignmentCCRC;
                    if (aCCRC != null)
                    {
                        switch (obj.EntityType)
                        {
                            case AlignmentEntityType.CurveCurveReverseCurve:
                                return aCCRC.Extract(parameters);
                        }
                    }
                    break;
                // Unknown class names return null straight away.
                default:
                    return null;
            }
            // Reached when a known class name fails its cast or has an EntityType its inner switch
            // does not list.
            return null;
        }
        #endregion

        #region Civil AlignmentEntity Extraction

        /// <summary>
        /// Builds a line entity. With IncludeAlignmentEntityData off, it returns an empty
        /// CivAlignmentEntityLine; stations, points and length are set later by the collection
        /// Extract for any AlignmentCurve. Each property sits in its own try, so one failing read
        /// does not stop the others.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentLine obj, ExportParameters parameters)
        {
            CivAlignmentEntityLine civObj = new CivAlignmentEntityLine();

            // CivilBase Object Data
            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Alignment Entity Data
                try { civObj.Constraint2 = obj.Constraint2.Civilize(); }
                catch { }
                try { civObj.Direction = obj.Direction; }
                catch { }
                try { civObj.CurveGroupIndex = obj.CurveGroupIndex; }
                catch { }
                try { civObj.CurveGroupSubEntityIndex = obj.CurveGroupSubEntityIndex; }
                catch { }
                try { civObj.MidPoint = new Vec2D(obj.MidPoint.X, obj.MidPoint.Y); }
                catch { }
                try { civObj.PassThroughPoint1 = new Vec2D(obj.PassThroughPoint1.X, obj.PassThroughPoint1.Y); }
                catch { }
                try { civObj.PassThroughPoint2 = new Vec2D(obj.PassThroughPoint2.X, obj.PassThroughPoint2.Y); }
                catch { }
            }

            return civObj;
        }

        /// <summary>
        /// Builds an arc entity the same way as the line, copying the arc's geometric properties
        /// each behind its own empty catch. Any property that throws keeps the
        /// CivAlignmentEntityArc default.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentArc obj, ExportParameters parameters)
        {
            CivAlignmentEntityArc civObj = new CivAlignmentEntityArc();

            // CivilBase Object Data
            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Alignment Entity Data
                try { civObj.Constraint2 = obj.Constraint2.Civilize(); }
                catch { }
                try { civObj.CurveGroupIndex = obj.CurveGroupIndex; }
                catch { }
                try { civObj.CurveGroupSubEntityIndex = obj.CurveGroupSubEntityIndex; }
                catch { }
                try { civObj.ReverseCurve = obj.ReverseCurve; }
                catch { }
                try { civObj.DirectionAtPoint1 = obj.DirectionAtPoint1; }
                catch { }
                try { civObj.DirectionAtPoint2 = obj.DirectionAtPoint2; }
                catch { }
                try { civObj.PassThroughPoint1 = new Vec2D(obj.PassThroughPoint1.X, obj.PassThroughPoint1.Y); }
                catch { }
                try { civObj.PassThroughPoint2 = new Vec2D(obj.PassThroughPoint2.X, obj.PassThroughPoint2.Y); }
                catch { }
                try { civObj.PassThroughPoint3 = new Vec2D(obj.PassThroughPoint3.X, obj.PassThroughPoint3.Y); }
                catch { }
                try { civObj.PIStation = obj.PIStation; }
                catch { }
                try { civObj.ClockWise = obj.Clockwise; }
                catch { }
                try { civObj.GreaterThan180 = obj.GreaterThan180; }
                catch { }
                try { civObj.ChordDirection = obj.ChordDirection; }
                catch { }
                try { civObj.ChordLength = obj.ChordLength; }
                catch { }
                try { civObj.DeflectedAngle = obj.DeflectedAngle; }
                catch { }
                try { civObj.Delta = obj.Delta; }
                catch { }
                try { civObj.MidOrdinate = obj.MidOrdinate; }
                catch { }
                try { civObj.MinimumRadius = obj.MinimumRadius; }
                catch { }
                try { civObj.Radius = obj.Radius; }
                catch { }
                try { civObj.ExternalSecant = obj.ExternalSecant; }
                catch { }
                try { civObj.ExternalTangent = obj.ExternalTangent; }
                catch { }
                try { civObj.StartDirection = obj.StartDirection; }
                catch { }
                try { civObj.EndDirection = obj.EndDirection; }
                catch { }
                try { civObj.CenterPoint = new Vec2D(obj.CenterPoint.X, obj.CenterPoint.Y); }
                catch { }
            }
            return civObj;
        }

        /// <summary>
        /// Builds a single spiral entity. The three enum-typed properties go through Civilize
        /// inside their try blocks, so a failing conversion is swallowed like a failing read.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentSpiral obj, ExportParameters parameters)
        {
            CivAlignmentEntitySpiral civObj = new CivAlignmentEntitySpiral();

            // CivilBase Object Data
            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Alignment Entity Data
                try { civObj.Constraint2 = obj.Constraint2.Civilize(); }
                catch { }
                try { civObj.CurveGroupIndex = obj.CurveGroupIndex; }
                catch { }
                try { civObj.CurveGroupSubEntityIndex = obj.CurveGroupSubEntityIndex; }
                catch { }
                try { civObj.Compound = obj.Compound; }
                catch { }
                try { civObj.AValue = obj.A; }
                catch { }
                try { civObj.KValue = obj.K; }
                catch { }
                try { civObj.PValue = obj.P; }
                catch { }
                try { civObj.ShortTangent = obj.ShortTangent; }
                catch { }
                try { civObj.LongTangent = obj.LongTangent; }
                catch { }
                try { civObj.RadiusIn = obj.RadiusIn; }
                catch { }
                try { civObj.RadiusOut = obj.RadiusOut; }
                catch { }
                try { civObj.StartDirection = obj.StartDirection; }
                catch { }
                try { civObj.EndDirection = obj.EndDirection; }
                catch { }
                try { civObj.TotalX = obj.TotalX; }
                catch { }
                try { civObj.TotalY = obj.TotalY; }
                catch { }
                try { civObj.Delta = obj.Delta; }
                catch { }
                try { civObj.MinimumTransitionLength = obj.MinimumTransitionLength; }
                catch { }
                try { civObj.SPIAngle = obj.SPIAngle; }
                catch { }
                try { civObj.SPIStation = obj.SPIStation; }
                catch { }
                try { civObj.RadialPoint = new Vec2D(obj.RadialPoint.X, obj.RadialPoint.Y); }
                catch { }
                try { civObj.SPIPoint = new Vec2D(obj.SPIPoint.X, obj.SPIPoint.Y); }
                catch { }
                try { civObj.CurveType = obj.CurveType.Civilize(); }
                catch { }
                try { civObj.Direction = obj.Direction.Civilize(); }
                catch { }
                try { civObj.SpiralDefinition = obj.SpiralDefinition.Civilize(); }
                catch { }
            }
            return civObj;
        }

        /// <summary>
        /// Builds the Civ type matching EntityType from the sub-parts AlignmentSCS exposes: Spiral
        /// reads SpiralIn as flat properties; CurveSpiral uses Arc and SpiralOut; SpiralCurve uses
        /// Arc and SpiralIn; SpiralCurveSpiral uses all three; SpiralSpiral uses SpiralIn and
        /// SpiralOut. Any other EntityType returns null. Sub-part Extract calls are not wrapped in
        /// try, so exceptions from them propagate.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentSCS obj, ExportParameters parameters)
        {
            switch (obj.EntityType)
            {
                case AlignmentEntityType.Spiral:

                    // For the plain Spiral case the constraint goes into Constraint2SCS rather
                    // than Constraint2, and all spiral values are taken from SpiralIn.
                    CivAlignmentEntitySpiral civSpiral = new CivAlignmentEntitySpiral();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civSpiral.Constraint2SCS = obj.Constraint2.Civilize(); }
                        catch { }

                        // SCS properties
                        try { civSpiral.CurveGroupIndex = obj.SpiralIn.CurveGroupIndex; }
                        catch { }
                        try { civSpiral.CurveGroupSubEntityIndex = obj.SpiralIn.CurveGroupSubEntityIndex; }
                        catch { }
                        try { civSpiral.Compound = obj.SpiralIn.Compound; }
                        catch { }
                        try { civSpiral.AValue = obj.SpiralIn.A; }
                        catch { }
                        try { civSpiral.KValue = obj.SpiralIn.K; }
                        catch { }
                        try { civSpiral.PValue = obj.SpiralIn.P; }
                        catch { }
                        try { civSpiral.ShortTangent = obj.SpiralIn.ShortTangent; }
                        catch { }
                        try { civSpiral.LongTangent = obj.SpiralIn.LongTangent; }
                        catch { }
                        try { civSpiral.RadiusIn = obj.SpiralIn.RadiusIn; }
                        catch { }
                        try { civSpiral.RadiusOut = obj.SpiralIn.RadiusOut; }
                        catch { }
                        try { civSpiral.StartDirection = obj.SpiralIn.StartDirection; }
                        catch { }
                        try { civSpiral.EndDirection = obj.SpiralIn.EndDirection; }
                        catch { }
                        try { civSpiral.TotalX = obj.SpiralIn.TotalX; }
                        catch { }
                        try { civSpiral.TotalY = obj.SpiralIn.TotalY; }
                        catch { }
                        try { civSpiral.Delta = obj.SpiralIn.Delta; }
                        catch { }
                        try { civSpiral.MinimumTransitionLength = obj.SpiralIn.MinimumTransitionLength; }
                        catch { }
                        try { civSpiral.SPIAngle = obj.SpiralIn.SPIAngle; }
                        catch { }
                        try { civSpiral.SPIStation = obj.SpiralIn.SPIStation; }
                        catch { }
                        try { civSpiral.RadialPoint = new Vec2D(obj.SpiralIn.RadialPoint.X, obj.SpiralIn.RadialPoint.Y); }
                        catch { }
                        try { civSpiral.SPIPoint = new Vec2D(obj.SpiralIn.SPIPoint.X, obj.SpiralIn.SPIPoint.Y); }
                        catch { }
                        try { civSpiral.CurveType = obj.SpiralIn.CurveType.Civilize(); }
                        catch { }
                        try { civSpiral.Direction = obj.SpiralIn.Direction.Civilize(); }
                        catch { }
                        try { civSpiral.SpiralDefinition = obj.SpiralIn.SpiralDefinition.Civilize(); }
                        catch { }
                    }

                    return civSpiral;
                // CurveSpiral and SpiralCurve differ only in which spiral part (SpiralOut or
                // SpiralIn) is copied next to the arc.
                case AlignmentEntityType.CurveSpiral:

                    CivAlignmentEntityCS civCS = new CivAlignmentEntityCS();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civCS.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Arc.Extract(civCS.Arc, civCS, parameters);
                        // Sub-part copies run only with IncludeAlignmentEntityData on. The
                        // sub-entity Extract then checks IncludeAlignmentSubEntityData as well, so
                        // with that switch off the Civ sub-parts stay empty even here.
                        obj.SpiralOut.Extract(civCS.SpiralOut, civCS, parameters);
                    }

                    return civCS;
                case AlignmentEntityType.SpiralCurve:

                    CivAlignmentEntitySC civSC = new CivAlignmentEntitySC();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civSC.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Arc.Extract(civSC.Arc, civSC, parameters);
                        obj.SpiralIn.Extract(civSC.SpiralIn, civSC, parameters);
                    }

                    return civSC;
                case AlignmentEntityType.SpiralCurveSpiral:

                    CivAlignmentEntitySCS civSCS = new CivAlignmentEntitySCS();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civSCS.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Arc.Extract(civSCS.Arc, civSCS, parameters);
                        obj.SpiralIn.Extract(civSCS.SpiralIn, civSCS, parameters);
                        obj.SpiralOut.Extract(civSCS.SpiralOut, civSCS, parameters);
                    }

                    return civSCS;
                // Same Civ class as the STS SpiralSpiral case, but this path writes
                // Constraint2SCS, so a consumer can tell the two sources apart by which field is
                // set.
                case AlignmentEntityType.SpiralSpiral:

                    CivAlignmentEntitySS civSS = new CivAlignmentEntitySS();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civSS.Constraint2SCS = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.SpiralIn.Extract(civSS.SpiralIn, civSS, parameters);
                        obj.SpiralOut.Extract(civSS.SpiralOut, civSS, parameters);
                    }

                    return civSS;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same pattern for AlignmentSTS: LineSpiral uses Tangent and SpiralOut, SpiralLine uses
        /// Tangent and SpiralIn, SpiralLineSpiral uses all three, and SpiralSpiral uses both
        /// spirals with Constraint2STS. Any other EntityType returns null.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentSTS obj, ExportParameters parameters)
        {
            switch (obj.EntityType)
            {
                case AlignmentEntityType.LineSpiral:

                    CivAlignmentEntityTS civTS = new CivAlignmentEntityTS();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civTS.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Tangent.Extract(civTS.Tangent, civTS, parameters);
                        obj.SpiralOut.Extract(civTS.SpiralOut, civTS, parameters);
                    }

                    return civTS;
                case AlignmentEntityType.SpiralLine:

                    CivAlignmentEntityST civST = new CivAlignmentEntityST();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civST.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Tangent.Extract(civST.Tangent, civST, parameters);
                        obj.SpiralIn.Extract(civST.SpiralIn, civST, parameters);
                    }

                    return civST;
                case AlignmentEntityType.SpiralLineSpiral:

                    CivAlignmentEntitySTS civSTS = new CivAlignmentEntitySTS();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civSTS.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Tangent.Extract(civSTS.Tangent, civSTS, parameters);
                        obj.SpiralIn.Extract(civSTS.SpiralIn, civSTS, parameters);
                        obj.SpiralOut.Extract(civSTS.SpiralOut, civSTS, parameters);
                    }

                    return civSTS;
                // Only this case writes Constraint2STS; the others above use Constraint2.
                case AlignmentEntityType.SpiralSpiral:

                    CivAlignmentEntitySS civSS = new CivAlignmentEntitySS();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civSS.Constraint2STS = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.SpiralIn.Extract(civSS.SpiralIn, civSS, parameters);
                        obj.SpiralOut.Extract(civSS.SpiralOut, civSS, parameters);
                    }

                    return civSS;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Handles the three AlignmentSSCSS entity types. Spiral1 to Spiral4 map by number into the
        /// Civ object, except in the CurveSpiralSpiral case below. Any other EntityType returns
        /// null.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentSSCSS obj, ExportParameters parameters)
        {
            switch (obj.EntityType)
            {
                case AlignmentEntityType.SpiralSpiralCurve:

                    CivAlignmentEntitySSC civSSC = new CivAlignmentEntitySSC();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civSSC.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Arc.Extract(civSSC.Arc, civSSC, parameters);
                        obj.Spiral1.Extract(civSSC.Spiral1, civSSC, parameters);
                        obj.Spiral2.Extract(civSSC.Spiral2, civSSC, parameters);
                    }

                    return civSSC;
                case AlignmentEntityType.SpiralSpiralCurveSpiralSpiral:

                    CivAlignmentEntitySSCSS civSSCSS = new CivAlignmentEntitySSCSS();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civSSCSS.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Arc.Extract(civSSCSS.Arc, civSSCSS, parameters);
                        obj.Spiral1.Extract(civSSCSS.Spiral1, civSSCSS, parameters);
                        obj.Spiral2.Extract(civSSCSS.Spiral2, civSSCSS, parameters);
                        obj.Spiral3.Extract(civSSCSS.Spiral3, civSSCSS, parameters);
                        obj.Spiral4.Extract(civSSCSS.Spiral4, civSSCSS, parameters);
                    }

                    return civSSCSS;
                // Here the numbered parts are renamed: Spiral1 fills SpiralIn and Spiral2 fills
                // SpiralOut on CivAlignmentEntityCSS.
                case AlignmentEntityType.CurveSpiralSpiral:

                    CivAlignmentEntityCSS civCSS = new CivAlignmentEntityCSS();

                    if (AppGlobals.IncludeAlignmentEntityData)
                    {
                        // Alignment Entity Data
                        try { civCSS.Constraint2 = obj.Constraint2.Civilize(); }
                        catch { }

                        // Sub entities
                        obj.Arc.Extract(civCSS.Arc, civCSS, parameters);
                        // Arc is copied first; the order only matters if one of these calls
                        // throws, since later parts would then stay empty.
                        obj.Spiral1.Extract(civCSS.SpiralIn, civCSS, parameters);
                        obj.Spiral2.Extract(civCSS.SpiralOut, civCSS, parameters);
                    }

                    return civCSS;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Copies two arcs and three spirals. Unlike its neighbours, it reads no Constraint2, so
        /// that field keeps its default for this type.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentSCSCS obj, ExportParameters parameters)
        {
            CivAlignmentEntitySCSCS civObj = new CivAlignmentEntitySCSCS();

            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Sub entities
                obj.Arc1.Extract(civObj.Arc1, civObj, parameters);
                obj.Arc2.Extract(civObj.Arc2, civObj, parameters);
                obj.Spiral1.Extract(civObj.Spiral1, civObj, parameters);
                obj.Spiral2.Extract(civObj.Spiral2, civObj, parameters);
                obj.Spiral3.Extract(civObj.Spiral3, civObj, parameters);
            }
            return civObj;

        }

        /// <summary>
        /// Copies Constraint2, two arcs and four spirals. Arc1/Arc2 and Spiral1 to Spiral4 map by
        /// the same number.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentSCSSCS obj, ExportParameters parameters)
        {
            CivAlignmentEntitySCSSCS civObj = new CivAlignmentEntitySCSSCS();

            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Alignment Entity Data
                try { civObj.Constraint2 = obj.Constraint2.Civilize(); }
                catch { }

                // Sub entities
                obj.Arc1.Extract(civObj.Arc1, civObj, parameters);
                obj.Arc2.Extract(civObj.Arc2, civObj, parameters);
                obj.Spiral1.Extract(civObj.Spiral1, civObj, parameters);
                obj.Spiral2.Extract(civObj.Spiral2, civObj, parameters);
                obj.Spiral3.Extract(civObj.Spiral3, civObj, parameters);
                obj.Spiral4.Extract(civObj.Spiral4, civObj, parameters);
            }
            return civObj;
        }

        /// <summary>
        /// Only Constraint2 is copied for multiple-segment entities; sub-entity detail comes solely
        /// from the collection Extract's sub-entity loop.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentMultipleSegments obj, ExportParameters parameters)
        {
            CivAlignmentEntityMultipleSegments civObj = new CivAlignmentEntityMultipleSegments();

            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Alignment Entity Data
                try { civObj.Constraint2 = obj.Constraint2.Civilize(); }
                catch { }
            }
            return civObj;
        }

        /// <summary>
        /// Copies Constraint2, both arcs and the tangent. Each sub-part Extract writes into the
        /// part object that civObj already exposes.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentCTC obj, ExportParameters parameters)
        {
            CivAlignmentEntityCTC civObj = new CivAlignmentEntityCTC();

            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Alignment Entity Data
                try { civObj.Constraint2 = obj.Constraint2.Civilize(); }
                catch { }

                // Sub entities
                obj.Arc1.Extract(civObj.Arc1, civObj, parameters);
                obj.Arc2.Extract(civObj.Arc2, civObj, parameters);
                obj.Tangent.Extract(civObj.Tangent, civObj, parameters);
            }
            return civObj;
        }

        /// <summary>
        /// Copies Constraint2 and the two arcs, matched by number.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentCRC obj, ExportParameters parameters)
        {
            CivAlignmentEntityCRC civObj = new CivAlignmentEntityCRC();

            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Alignment Entity Data
                try { civObj.Constraint2 = obj.Constraint2.Civilize(); }
                catch { }

                // Sub entities
                obj.Arc1.Extract(civObj.Arc1, civObj, parameters);
                obj.Arc2.Extract(civObj.Arc2, civObj, parameters);
            }
            return civObj;
        }

        /// <summary>
        /// Copies Constraint2 and three arcs, matched by number.
        /// </summary>
        public static CivAlignmentEntity Extract(this AlignmentCCRC obj, ExportParameters parameters)
        {
            CivAlignmentEntityCCRC civObj = new CivAlignmentEntityCCRC();

            if (AppGlobals.IncludeAlignmentEntityData)
            {
                // Alignment Entity Data
                try { civObj.Constraint2 = obj.Constraint2.Civilize(); }
                catch { }

                // Sub entities
                obj.Arc1.Extract(civObj.Arc1, civObj, parameters);
                obj.Arc2.Extract(civObj.Arc2, civObj, parameters);
                obj.Arc3.Extract(civObj.Arc3, civObj, parameters);
            }
            return civObj;
        }

        #endregion

        #region Civil AlignmentSubEntity Extraction
        /// <summary>
        /// Copies arc sub-entity properties into civObj when IncludeAlignmentSubEntityData is on,
        /// each read guarded on its own. The civEntity and parameters arguments are not read. It
        /// always returns true, so callers learn nothing about individual read failures.
        /// </summary>
        public static bool Extract(this AlignmentSubEntityArc obj, CivAlignmentSubEntityArc civObj, CivAlignmentEntity civEntity, ExportParameters parameters)
        {
            if (AppGlobals.IncludeAlignmentSubEntityData)
            {
                // Arc
                try { civObj.ReverseCurve = obj.ReverseCurve; }
                catch { }
                try { civObj.DirectionAtPoint1 = obj.DirectionAtPoint1; }
                catch { }
                try { civObj.DirectionAtPoint2 = obj.DirectionAtPoint2; }
                catch { }
                try { civObj.PassThroughPoint1 = new Vec2D(obj.PassThroughPoint1.X, obj.PassThroughPoint1.Y); }
                catch { }
                try { civObj.PassThroughPoint2 = new Vec2D(obj.PassThroughPoint2.X, obj.PassThroughPoint2.Y); }
                catch { }
                try { civObj.ClockWise = obj.Clockwise; }
                catch { }
                try { civObj.GreaterThan180 = obj.GreaterThan180; }
                catch { }
                try { civObj.ChordDirection = obj.ChordDirection; }
                catch { }
                try { civObj.ChordLength = obj.ChordLength; }
                catch { }
                try { civObj.DeflectedAngle = obj.DeflectedAngle; }
                catch { }
                try { civObj.Delta = obj.Delta; }
                catch { }
                try { civObj.MidOrdinate = obj.MidOrdinate; }
                catch { }
                try { civObj.MinimumRadius = obj.MinimumRadius; }
                catch { }
                try { civObj.Radius = obj.Radius; }
                catch { }
                try { civObj.ExternalSecant = obj.ExternalSecant; }
                catch { }
                try { civObj.ExternalTangent = obj.ExternalTangent; }
                catch { }
                try { civObj.StartDirection = obj.StartDirection; }
                catch { }
                try { civObj.EndDirection = obj.EndDirection; }
                catch { }
                try { civObj.CenterPoint = new Vec2D(obj.CenterPoint.X, obj.CenterPoint.Y); }
                catch { }
                // PIPoint is copied at sub-entity level only; the entity-level arc Extract reads
                // PIStation and PassThroughPoint3 instead.
                try { civObj.PIPoint = new Vec2D(obj.PIPoint.X, obj.PIPoint.Y); }
                catch { }
            }
            return true;
        }

        /// <summary>
        /// Copies line sub-entity direction and points behind individual try blocks, when
        /// IncludeAlignmentSubEntityData is on. Always returns true.
        /// </summary>
        public static bool Extract(this AlignmentSubEntityLine obj, CivAlignmentSubEntityLine civObj, CivAlignmentEntity civEntity, ExportParameters parameters)
        {
            if (AppGlobals.IncludeAlignmentSubEntityData)
            {
                // Line
                try { civObj.Direction = obj.Direction; }
                catch { }
                try { civObj.MidPoint = new Vec2D(obj.MidPoint.X, obj.MidPoint.Y); }
                catch { }
                try { civObj.PassThroughPoint1 = new Vec2D(obj.PassThroughPoint1.X, obj.PassThroughPoint1.Y); }
                catch { }
                try { civObj.PassThroughPoint2 = new Vec2D(obj.PassThroughPoint2.X, obj.PassThroughPoint2.Y); }
                catch { }
            }
            return true;
        }

        /// <summary>
        /// Copies spiral sub-entity properties behind individual try blocks, mirroring the
        /// entity-level spiral copy, when IncludeAlignmentSubEntityData is on. Always returns true.
        /// </summary>
        public static bool Extract(this AlignmentSubEntitySpiral obj, CivAlignmentSubEntitySpiral civObj, CivAlignmentEntity civEntity, ExportParameters parameters)
        {
            if (AppGlobals.IncludeAlignmentSubEntityData)
            {
                // Spiral
                try { civObj.Compound = obj.Compound; }
                catch { }
                try { civObj.AValue = obj.A; }
                catch { }
                try { civObj.KValue = obj.K; }
                catch { }
                try { civObj.PValue = obj.P; }
                catch { }
                try { civObj.ShortTangent = obj.ShortTangent; }
                catch { }
                try { civObj.LongTangent = obj.LongTangent; }
                catch { }
                try { civObj.RadiusIn = obj.RadiusIn; }
                catch { }
                try { civObj.RadiusOut = obj.RadiusOut; }
                catch { }
                try { civObj.StartDirection = obj.StartDirection; }
                catch { }
                try { civObj.EndDirection = obj.EndDirection; }
                catch { }
                try { civObj.TotalX = obj.TotalX; }
                catch { }
                try { civObj.TotalY = obj.TotalY; }
                catch { }
                try { civObj.Delta = obj.Delta; }
                catch { }
                try { civObj.MinimumTransitionLength = obj.MinimumTransitionLength; }
                catch { }
                try { civObj.SPIAngle = obj.SPIAngle; }
                catch { }
                try { civObj.SPIStation = obj.SPIStation; }
                catch { }
                try { civObj.RadialPoint = new Vec2D(obj.RadialPoint.X, obj.RadialPoint.Y); }
                catch { }
                try { civObj.SPIPoint = new Vec2D(obj.SPIPoint.X, obj.SPIPoint.Y); }
                catch { }
                try { civObj.CurveType = obj.CurveType.Civilize(); }
                catch { }
                try { civObj.Direction = obj.Direction.Civilize(); }
                catch { }
                try { civObj.SpiralDefinition = obj.SpiralDefinition.Civilize(); }
                catch { }
            }
            return true;
        }
        #endregion

        #region Civil Alignment Profile Extraction

        /// <summary>
        /// Builds a CivProfile under civAlignment and samples it. Header and properties come first,
        /// then optional PVIs, then entities. Samples are made at each profile entity start and
        /// end, each based on the alignment's sample at that station when there is one. Every
        /// alignment sample is then merged in, all are sorted and the end flags adjusted.
        /// civAlignment.StationSamples must be non-empty, since First() and Last() throw on an
        /// empty sequence.
        /// </summary>
        public static CivProfile Extract(this Profile obj, Alignment alignment, CivAlignment civAlignment, int index, ExportParameters parameters)
        {
            CivProfile civObj = new CivProfile();

            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            // Key is a fresh Guid per call, as for alignments, while UniqueHandle is the stable
            // identifier.
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = civAlignment;
            civObj.Parameters = parameters;

            // These direct reads have no try, so an exception from any of them ends the profile
            // extraction.
            civObj.AlignmentHandle = obj.AlignmentId.Handle.Value;
            civObj.MinElevation = obj.ElevationMin;
            civObj.MaxElevation = obj.ElevationMax;
            civObj.StartingStation = obj.StartingStation;
            civObj.EndingStation = obj.EndingStation;
            civObj.Length = obj.Length;
            civObj.Offset = obj.Offset;
            civObj.IsEditable = obj.IsEditable;
            civObj.PlineGen = obj.Plinegen;

            civObj.StyleName = obj.StyleName;

            civObj.ProfileType = obj.ProfileType.Civilize();
            civObj.UpdateMode = obj.UpdateMode.Civilize();
            civObj.DesignSpeedBased = obj.DesignSpeedBased;
            civObj.UseDesignCriteriaFile = obj.UseDesignCriteriaFile;
            civObj.UseDesignCheckSet = obj.UseDesignCheckSet;

            // The check set handle and name are read only when the profile uses a check set,
            // unlike the alignment header, which reads its handle always.
            if (civObj.UseDesignCheckSet)
            {
                civObj.DesignCheckSetHandle = obj.DesignCheckSetId.Handle.Value;
                civObj.DesignCheckSetName = obj.DesignCheckSetName;
            }

            // pvi data
            if (AppGlobals.IncludeProfilePVIData)
            {
                // Each PVI is added to the list before its fields are set; the object is shared,
                // so later writes appear in the list.
                foreach (ProfilePVI pvi in obj.PVIs)
                {
                    CivProfilePVI civPVI = new CivProfilePVI();
                    civObj.PVIs.Add(civPVI);

                    civPVI.PVIType = pvi.PVIType.Civilize();
                    civPVI.Station = pvi.Station;
                    civPVI.Elevation = pvi.Elevation;
                    // A PVI without a vertical curve keeps the default VerticalCurveEntityId.
                    if (pvi.VerticalCurve != null) civPVI.VerticalCurveEntityId = pvi.VerticalCurve.EntityId;
                    // Neighbour ids and grades are guarded individually, as these reads can throw
                    // at the ends of the profile.
                    try { civPVI.EntityBefore = pvi.EntityBefore; }
                    catch { }
                    try { civPVI.EntityAfter = pvi.EntityAfter; }
                    catch { }
                    try { civPVI.GradeIn = pvi.GradeIn; }
                    catch { }
                    try { civPVI.GradeOut = pvi.GradeOut; }
                    catch { }
                    try { civPVI.HeadlightSightDistance = pvi.HeadlightSightDistance; }
                    catch { }
                    try { civPVI.PassingSightDistance = pvi.PassingSightDistance; }
                    catch { }
                    try { civPVI.StoppingSightDistance = pvi.StoppingSightDistance; }
                    catch { }
                }
            }

            // extract the child profile entities
            Extract(obj.Entities, civObj, parameters);

            // create the profile station samples for markers
            Dictionary<double, CivAlignmentStationSample> profileStations = new Dictionary<double, CivAlignmentStationSample>();

            // create the samples for each sub-entity start and end station
            foreach (CivProfileEntity profEnt in civObj.Entities)
            {
                // Boundary samples use the alignment's sample at the same station as their base,
                // when GetSampleAtStation returns one, so they keep its sub-entity flags. With no
                // base, CreateStationSample borrows the type of the next alignment sample.
                double station = profEnt.StartStation;

                if (!profileStations.ContainsKey(station))
                {
                    CivAlignmentStationSample sample = CreateStationSample(
                        alignment,
                        civAlignment,
                        obj,
                        civObj,
                        station,
                        0,
                        0,
                        civAlignment.GetSampleAtStation(station),
                        parameters
                    );
                    // Null means the station lies outside the alignment's station range, and such
                    // stations are dropped.
                    if (sample != null) profileStations.Add(station, sample);
                }

                // The end station is handled just like the start; a shared boundary between two
                // entities is stored once, because the dictionary check skips it the second time.
                station = profEnt.EndStation;
                if (!profileStations.ContainsKey(station))
                {
                    CivAlignmentStationSample sample = CreateStationSample(
                        alignment,
                        civAlignment,
                        obj,
                        civObj,
                        station,
                        0,
                        0,
                        civAlignment.GetSampleAtStation(station),
                        parameters
                    );
                    if (sample != null) profileStations.Add(station, sample);
                }
            }

            // create the samples to combine the alignment interval samples (these are added if they dont exist)
            foreach (CivAlignmentStationSample alnSample in civAlignment.StationSamples)
            {
                // Every alignment sample not already at a profile boundary is copied. Those
                // outside the profile range keep DefaultElevation. Example: alignment 0–500 with
                // profile 100–400, so the sample at 50 gets the default elevation but still
                // appears.
                double station = alnSample.Station;
                if (!profileStations.ContainsKey(station))
                {
                    // The alignment sample is the base, so its sub-entity type and boundary flags
                    // carry over, and profile data is layered on top when the station lies within
                    // the profile.
                    CivAlignmentStationSample sample = CreateStationSample(
                        alignment,
                        civAlignment,
                        obj,
                        civObj,
                        station,
                        0,
                        0,
                        alnSample,
                        parameters
                    );
                    if (sample != null) profileStations.Add(station, sample);
                }
            }

            // add the stationsamples in order
            double[] stations = new double[profileStations.Count];
            // Same sort-by-key step as the alignment pass, so StationSamples ends up in ascending
            // station order.
            int i = 0;
            foreach (KeyValuePair<double, CivAlignmentStationSample> entry in profileStations)
            {
                stations[i] = entry.Key;
                i++;
            }
            // Sorting the keys rather than the samples keeps each sample tied to its station
            // through the dictionary lookup below.
            Array.Sort(stations);
            foreach (double station in stations) civObj.StationSamples.Add(profileStations[station]);

            // fix some flags
            if (civObj.StartingStation < civAlignment.StationSamples.First().Station) civObj.StationSamples.First().IsProfileEntityStartOrEnd = true;
            // Compares the profile's range with the first and last alignment samples. Where the
            // profile starts before, or ends after, those samples, the first or last stored
            // profile sample is marked as a profile boundary.
            if (civObj.EndingStation > civAlignment.StationSamples.Last().Station) civObj.StationSamples.Last().IsProfileEntityStartOrEnd = true;

            // Returned without being added to civAlignment; attaching it is left to the caller.
            return civObj;
        }

        /// <summary>
        /// Converts each non-null profile entity into civObj.Entities. The Civ type is picked by
        /// EntityType, the API class is confirmed with an as-cast, and type-specific values are
        /// copied when IncludeProfileEntityData is on. Common stations, elevations and constraints
        /// are then set for every entity. Always returns true.
        /// </summary>
        public static bool Extract(this ProfileEntityCollection obj, CivProfile civObj, ExportParameters parameters)
        {
            // Null entries are filtered out before the loop, so they never reach the switch.
            foreach (ProfileEntity profEnt in obj.Where(entity => entity != null))
            {
                CivProfileEntity civProfEnt;
                // A failed cast sets ExtractionFailed, yet the entity is still added and still
                // gets its common fields below.
                switch (profEnt.EntityType)
                {
                    case ProfileEntityType.Circular:

                        // The Circular case copies CurveType even with IncludeProfileEntityData
                        // off; only the remaining values depend on the switch.
                        civProfEnt = new CivProfileEntityCircular();

                        CivProfileEntityCircular civCircProfEnt = civProfEnt as CivProfileEntityCircular;
                        
                        ProfileCircular circProfEnt = profEnt as ProfileCircular;
                        if (circProfEnt != null)
                        {
                            // Civilize is called here without a try, so a failing conversion of
                            // CurveType propagates out of the method.
                            civCircProfEnt.CurveType = circProfEnt.CurveType.Civilize();

                            if (AppGlobals.IncludeProfileEntityData)
                            {
                                // The minimum K values come from the ProfileEntity base object, so
                                // they are set on the shared Civ base fields rather than on the
                                // circular subtype.
                                try { civProfEnt.MinimumKValueHSD = profEnt.MinimumKValueHSD; }
                                catch { }
                                try { civProfEnt.MinimumKValuePSD = profEnt.MinimumKValuePSD; }
                                catch { }
                                try { civProfEnt.MinimumKValueSSD = profEnt.MinimumKValueSSD; }
                                catch { }
                                try { civCircProfEnt.GradeChange = circProfEnt.GradeChange; }
                                catch { }
                                try { civCircProfEnt.Radius = circProfEnt.Radius; }
                                catch { }
                                try { civCircProfEnt.KValue = circProfEnt.K; }
                                catch { }
                                try { civCircProfEnt.MValue = circProfEnt.M; }
                                catch { }
                                try { civCircProfEnt.GradeIn = circProfEnt.GradeIn; }
                                catch { }
                                try { civCircProfEnt.GradeOut = circProfEnt.GradeOut; }
                                catch { }
                                try { civCircProfEnt.HighLowPointStation = circProfEnt.HighLowPointStation; }
                                catch { }
                                try { civCircProfEnt.HighLowPointElevation = circProfEnt.HighLowPointElevation; }
                                catch { }
                                try { civCircProfEnt.PVIStation = circProfEnt.PVIStation; }
                                catch { }
                                try { civCircProfEnt.PVIElevation = circProfEnt.PVIElevation; }
                                catch { }
                                try { civCircProfEnt.TangentOffsetAtPVI = circProfEnt.TangentOffsetAtPVI; }
                                catch { }
                            }
                        }
                        else civCircProfEnt.ExtractionFailed = true;

                        break;
                    case ProfileEntityType.Tangent:

                        // Tangents have no CurveType, so with IncludeProfileEntityData off,
                        // nothing type-specific is copied.
                        civProfEnt = new CivProfileEntityTangent();

                        CivProfileEntityTangent civTangentProfEnt = civProfEnt as CivProfileEntityTangent;
                        
                        ProfileTangent tangentProfEnt = profEnt as ProfileTangent;
                        if (tangentProfEnt != null)
                        {
                            // Grade and the two through points are the only tangent-specific
                            // values; each read is guarded on its own.
                            if (AppGlobals.IncludeProfileEntityData)
                            {
                                try { civTangentProfEnt.Grade = tangentProfEnt.Grade; }
                                catch { }
                                try { civTangentProfEnt.ThroughPoint1Station = tangentProfEnt.ThroughPoint1Station; }
                                catch { }
                                try { civTangentProfEnt.ThroughPoint2Station = tangentProfEnt.ThroughPoint2Station; }
                                catch { }
                                try { civTangentProfEnt.ThroughPoint1Elevation = tangentProfEnt.ThroughPoint1Elevation; }
                                catch { }
                                try { civTangentProfEnt.ThroughPoint2Elevation = tangentProfEnt.ThroughPoint2Elevation; }
                                catch { }
                            }
                        }
                        else civTangentProfEnt.ExtractionFailed = true;
                        break;

                    case ProfileEntityType.ParabolaAsymmetric:

                        civProfEnt = new CivProfileEntityParabolaAsymmetric();

                        CivProfileEntityParabolaAsymmetric civParAsymProfEnt = civProfEnt as CivProfileEntityParabolaAsymmetric;

                        ProfileParabolaAsymmetric parAsymProfEnt = profEnt as ProfileParabolaAsymmetric;
                        if (parAsymProfEnt != null)
                        {
                            // As with circular entities, CurveType is copied without a try and
                            // regardless of the data switch.
                            civParAsymProfEnt.CurveType = parAsymProfEnt.CurveType.Civilize();

                            if (AppGlobals.IncludeProfileEntityData)
                            {
                                try { civProfEnt.MinimumKValueHSD = profEnt.MinimumKValueHSD; }
                                catch { }
                                try { civProfEnt.MinimumKValuePSD = profEnt.MinimumKValuePSD; }
                                catch { }
                                try { civProfEnt.MinimumKValueSSD = profEnt.MinimumKValueSSD; }
                                catch { }
                                try { civParAsymProfEnt.KValue = parAsymProfEnt.K; }
                                catch { }
                                try { civParAsymProfEnt.AsymmetricLength1 = parAsymProfEnt.AsymmetricLength1; }
                                catch { }
                                try { civParAsymProfEnt.AsymmetricLength2 = parAsymProfEnt.AsymmetricLength2; }
                                catch { }
                                try { civParAsymProfEnt.GradeIn = parAsymProfEnt.GradeIn; }
                                catch { }
                                try { civParAsymProfEnt.GradeOut = parAsymProfEnt.GradeOut; }
                                catch { }
                                try { civParAsymProfEnt.GradeChange = parAsymProfEnt.GradeChange; }
                                catch { }
                                try { civParAsymProfEnt.HighLowPointStation = parAsymProfEnt.HighLowPointStation; }
                                catch { }
                                try { civParAsymProfEnt.HighLowPointElevation = parAsymProfEnt.HighLowPointElevation; }
                                catch { }
                                try { civParAsymProfEnt.PVIStation = parAsymProfEnt.PVIStation; }
                                catch { }
                                try { civParAsymProfEnt.PVIElevation = parAsymProfEnt.PVIElevation; }
                                catch { }
                                try { civParAsymProfEnt.TangentOffsetAtPVI = parAsymProfEnt.TangentOffsetAtPVI; }
                                catch { }
                            }
                        }
                        else civParAsymProfEnt.ExtractionFailed = true;

                        break;
                    case ProfileEntityType.ParabolaSymmetric:

                        // Symmetric parabolas also record Radius, which
                        // ProvideStationSampleWithProfileDetails later copies onto samples,
                        // together with circular radii.
                        civProfEnt = new CivProfileEntityParabolaSymmetric();

                        CivProfileEntityParabolaSymmetric civParSymProfEnt = civProfEnt as CivProfileEntityParabolaSymmetric;

                        ProfileParabolaSymmetric parSymProfEnt = profEnt as ProfileParabolaSymmetric;
                        if (parSymProfEnt != null)
                        {
                            civParSymProfEnt.CurveType = parSymProfEnt.CurveType.Civilize();

                            if (AppGlobals.IncludeProfileEntityData)
                            {
                                try { civProfEnt.MinimumKValueHSD = profEnt.MinimumKValueHSD; }
                                catch { }
                                try { civProfEnt.MinimumKValuePSD = profEnt.MinimumKValuePSD; }
                                catch { }
                                try { civProfEnt.MinimumKValueSSD = profEnt.MinimumKValueSSD; }
                                catch { }
                                try { civParSymProfEnt.Radius = parSymProfEnt.Radius; }
                                catch { }
                                try { civParSymProfEnt.KValue = parSymProfEnt.K; }
                                catch { }
                                try { civParSymProfEnt.MValue = parSymProfEnt.M; }
                                catch { }
                                try { civParSymProfEnt.GradeIn = parSymProfEnt.GradeIn; }
                                catch { }
                                try { civParSymProfEnt.GradeOut = parSymProfEnt.GradeOut; }
                                catch { }
                                try { civParSymProfEnt.GradeChange = parSymProfEnt.GradeChange; }
                                catch { }
                                try { civParSymProfEnt.GradeAtThroughPoint1 = parSymProfEnt.GradeAtThroughPoint1; }
                                catch { }
                                try { civParSymProfEnt.GradeAtThroughPoint2 = parSymProfEnt.GradeAtThroughPoint2; }
                                catch { }
                                try { civParSymProfEnt.HighLowPointStation = parSymProfEnt.HighLowPointStation; }
                                catch { }
                                try { civParSymProfEnt.HighLowPointElevation = parSymProfEnt.HighLowPointElevation; }
                                catch { }
                                try { civParSymProfEnt.PVIStation = parSymProfEnt.PVIStation; }
                                catch { }
                                try { civParSymProfEnt.PVIElevation = parSymProfEnt.PVIElevation; }
                                catch { }
                                try { civParSymProfEnt.TangentOffsetAtPVI = parSymProfEnt.TangentOffsetAtPVI; }
                                catch { }
                                try { civParSymProfEnt.ThroughPoint1Station = parSymProfEnt.ThroughPoint1Station; }
                                catch { }
                                try { civParSymProfEnt.ThroughPoint2Station = parSymProfEnt.ThroughPoint2Station; }
                                catch { }
                                try { civParSymProfEnt.ThroughPoint3Station = parSymProfEnt.ThroughPoint3Station; }
                                catch { }
                                try { civParSymProfEnt.ThroughPoint1Elevation = parSymProfEnt.ThroughPoint1Elevation; }
                                catch { }
                                try { civParSymProfEnt.ThroughPoint2Elevation = parSymProfEnt.ThroughPoint2Elevation; }
                                catch { }
                                try { civParSymProfEnt.ThroughPoint3Elevation = parSymProfEnt.ThroughPoint3Elevation; }
                                catch { }
                            }
                        }
                        else civParSymProfEnt.ExtractionFailed = true;

                        break;
                    default:
                        // An unknown entity type becomes a base CivProfileEntity that still gets
                        // the common fields below, so it still takes part in station sampling.
                        civProfEnt = new CivProfileEntity();
                        break;
                }

                // Added before the common fields are set; later writes go through the same
                // reference.
                civObj.Entities.Add(civProfEnt);

                // These reads and Civilize calls have no try. Start and end stations feed
                // ProvideStationSampleWithProfileDetails and the profile sampling loop, so a
                // failure here ends the conversion rather than leaving a gap.
                civProfEnt.EntityId = profEnt.EntityId;
                civProfEnt.Constraint1 = profEnt.Constraint1.Civilize();
                civProfEnt.Constraint2 = profEnt.Constraint2.Civilize();
                civProfEnt.StartElevation = profEnt.StartElevation;
                civProfEnt.EndElevation = profEnt.EndElevation;
                civProfEnt.StartStation = profEnt.StartStation;
                civProfEnt.EndStation = profEnt.EndStation;
                civProfEnt.HighestDesignSpeed = profEnt.HighestDesignSpeed;

                // Length alone among the common values is guarded; on failure it keeps its
                // default.
                try { civProfEnt.Length = profEnt.Length; }
                catch { }

                // Neighbour ids default to -1 when unreadable, as in the alignment entity pass,
                // but are held as long here.
                long entityBefore = -1, entityAfter = -1;

                try { entityBefore = profEnt.EntityBefore; }
                catch { }
                try { entityAfter = profEnt.EntityAfter; }
                catch { }

                civProfEnt.EntityBefore = entityBefore;
                civProfEnt.EntityAfter = entityAfter;
            }
            return true;
        }
        #endregion
    }
}
