/*
 * Keeps an ordered list of trajectory waypoints (position, velocity, time) and keeps each point's
 * time consistent with its predecessor. A point counts as reachable when the distance from the
 * previous point matches the previous point's velocity times the time gap. Public edits are turned
 * into chunk descriptions and wrapped in revertible actions run through the undo/redo client; bulk
 * loading and clearing bypass it and clear its history. Each executed action writes the points,
 * then re-times the affected blocks with MakeReachable so neighbouring gaps are preserved. It then
 * raises Inserted, Deleted or Moved and finally ModelChanged. The points list, selection,
 * statistics and the consistency-check flag are state shared by all of these paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.UndoRedo;
using TalriTiaAppUtilities.Units;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;
using TortaNia.Services.GisMath;
using WelleVia.Editors.Trajectory.Core;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
	public class WaypointModel
	{
		public interface IActionsDict
		{
			string InsertPoint { get; }
			string ModifyPoint { get; }
			string DeletePoint { get; }
		}

		public class StandardActionsDict : IActionsDict
		{
			public string InsertPoint { get; set; }
			public string ModifyPoint { get; set; }
			public string DeletePoint { get; set; }
		}
		/// <summary>
		/// Supplies undo/redo action labels, falling back to placeholder text while no dictionary
		/// has been given to SetUndoRedoManager. It reads the model's field on every access, so a
		/// later SetUndoRedoManager call takes effect without recreating this object.
		/// </summary>
		private class InternalActionsDict : IActionsDict
		{
			readonly WaypointModel model;
			public InternalActionsDict(WaypointModel model) { this.model = model; }
			public string InsertPoint { get { return model.undoRedoActionsDict == null ? "<points insertion>" : model.undoRedoActionsDict.InsertPoint; } }
			public string ModifyPoint { get { return model.undoRedoActionsDict == null ? "<points modification>" : model.undoRedoActionsDict.ModifyPoint; } }
			public string DeletePoint { get { return model.undoRedoActionsDict == null ? "<points deletion>" : model.undoRedoActionsDict.DeletePoint; } }
		}
		/// <summary>
		/// Used only when PointTimeQuantizationEnabled is set; it is the step handed to
		/// TimeUtils.RoundTimeSpan in AdjustPointForTime.
		/// </summary>
		private const long PointTimeRoundAccuracyMs = 100;
		private static bool PointTimeQuantizationEnabled = false;
		
		/// <summary>
		/// When true, the tolerant check in CheckPointConsistent accepts a segment as soon as the
		/// plain distance comparison passes. That skips the error-bound computation and leaves the
		/// statistics untouched for that segment.
		/// </summary>
		private static readonly bool EnableFastReachabilityCheck = true;
		private static readonly WaypointAccuracy accuracy = new WaypointAccuracy();

		/// <summary>
		/// Stored as WaypointEx internally. exposedPoints wraps this same list as read-only
		/// Waypoint items, so callers see changes without re-fetching Points.
		/// </summary>
		private readonly List<WaypointEx> points = new List<WaypointEx>();
		/// <summary>
		/// -1 means nothing selected; DoDelete resets it to -1 when the selected index is removed.
		/// </summary>
		private int selectedIndex = -1;
		
		private UndoRedoClient undoRedoClient = new UndoRedoClient();
		/// <summary>
		/// Updated only on the slow path of CheckPointConsistent and reset by DoClear. StatInfo
		/// returns a struct copy, so callers get a snapshot.
		/// </summary>
		private Statistics statistics = new Statistics();

		public delegate void LongRequestEventHandler();
		public delegate void ModelEvent(WaypointModel model, EventArgs info);
		public delegate void SingleEvent(WaypointModel model, SingleEventInfo info);
		public delegate void GroupEvent(WaypointModel model, GroupEventInfo info);
		public class SingleEventInfo : EventArgs
		{
			public int Index;
			public Waypoint Point;
			public SingleEventInfo(int indexOfPoint, Waypoint eventPoint)
			{
				Index = indexOfPoint;
				Point = eventPoint;
			}
		}
		public class GroupEventInfo : EventArgs
		{
			/// <summary>
			/// Copied into a SortedSet, so handlers receive indices in ascending order and later
			/// changes to the caller's set do not affect the event.
			/// </summary>
			public SortedSet<int> Indexes;
			public GroupEventInfo(ISet<int> pointsIndexes)
			{
				Indexes = new SortedSet<int>(pointsIndexes);
			}
		}
		public struct Statistics
		{
			public double MaxVelocityError;
			public double MaxDistanceError;
			public double MaxReachabilityError;
		}
		public event LongRequestEventHandler LongRequest;
		public event GroupEvent Inserted;
		public event GroupEvent Moved;
		public event GroupEvent Deleted;
		public event SingleEvent SelectionChanged;
		public event ModelEvent Filled;
		public event ModelEvent Cleared;
		public event ModelEvent ModelChanged;
		public event ModelEvent ElevationRequested;
		/// <summary>
		/// First and Last return null for an empty model rather than throwing.
		/// </summary>
		public int Count { get { return points.Count; } }
		private readonly IReadonlyList<Waypoint> exposedPoints;
		public IReadonlyList<Waypoint> Points { get { return exposedPoints; } }
		public Waypoint First { get { return points.Count == 0 ? null : points[0]; } }
		public Waypoint Last { get { return points.Count == 0 ? null : points[points.Count - 1]; } }
		public int SelectedIndex { get { return selectedIndex; } }
		private IActionsDict undoRedoActionsDict;
		private readonly InternalActionsDict internalActionsDict;
		public Statistics StatInfo { get { return statistics; } }
		/// <summary>
		/// While disabled, CheckPointConsistent reports every point consistent and the range form
		/// of MakeReachable does nothing, so edits keep whatever times they are given. Switching
		/// back on clears the undo history and re-times every point.
		/// </summary>
		public bool ConsistencyChecksDisabled
		{
			get { return consistencyChecksDisabled; }
			set
			{
				var oldValue = consistencyChecksDisabled;
				if (oldValue == value)
					return;
				consistencyChecksDisabled = value;
				if (!consistencyChecksDisabled)
				{
					undoRedoClient.ClearUndoRedo();
					var ind = new SortedSet<int>();
					// A recursive pass from index 0 over all points; every index whose flag or
					// time changed is collected and reported as Moved.
					MakeReachable(0, points.Count, true, ind);
					NotifyMoved(ind);
					NotifyModelChanged();
				}
			}
		}
		private bool consistencyChecksDisabled;
		private bool notificationsEnabled = true;

		/// <summary>
		/// Origin for GetPointDateTime; DoClear resets it to null, so SetTrajectory and Clear drop
		/// it.
		/// </summary>
		public DateTime? BaseDateTime { get; set; }

		public WaypointModel()
		{
			exposedPoints = new CastedReadonlyList<WaypointEx, Waypoint>(points);
			internalActionsDict = new InternalActionsDict(this);
		}

		/// <summary>
		/// The manager becomes the undo client's server and actionsDict supplies the labels read
		/// through internalActionsDict.
		/// </summary>
		public void SetUndoRedoManager(UndoRedoManager manager, IActionsDict actionsDict)
		{
			undoRedoClient.Server = manager;
			undoRedoActionsDict = actionsDict;
		}
		/// <summary>
		/// Horizontal part of a point's speed along its outgoing segment; the last point reuses the
		/// previous segment. Out-of-range indices and a backward step in time give 0, and a
		/// single-point model gives 0 via the index -1 call. Example: speed 10, next point 3 m
		/// higher and 4 m away horizontally: atan2(3,4) has cosine 0.8, giving 8.
		/// </summary>
		public double GetSpeedOverGround(int index)
		{
			if (index < 0 || index >= Points.Count)
				return 0;
			if (index + 1 == Points.Count)
				return GetSpeedOverGround(index - 1);
			var point1 = Points[index];
			var point2 = Points[index + 1];
			if (point1.Time > point2.Time)
				return 0;
			// Local east-north-up frame centred on point1, so point2's Z is its height above
			// point1 and X/Y its horizontal offset.
			var enuConverter = new EnuPlane(point1.GeoCoord);
			var localPlane = enuConverter.LlaToEnu(point2.GeoCoord);
			var elevationAngleRad = Math.Atan2(localPlane.Z, new OrthoPoint(localPlane.X, localPlane.Y, 0).GetLength());
			return point1.Speed*Math.Cos(elevationAngleRad);
		}

		/// <summary>
		/// Replaces all points without creating an undo action and clears the undo history first.
		/// Cleared fires only if points existed, then Filled and ModelChanged.
		/// </summary>
		public void SetTrajectory(IEnumerable<GisWaypoint> gisPoints)
		{
			undoRedoClient.ClearUndoRedo();
			DoSetTrajectory(gisPoints);
			NotifyFilled();
			NotifyModelChanged();
		}
		public void Clear()
		{
			undoRedoClient.ClearUndoRedo();
			DoClear();
		}

		/// <summary>
		/// Not undoable: points are added directly and only Inserted and ModelChanged are raised.
		/// </summary>
		public void Append(IEnumerable<GisWaypoint> gisPoints)
		{
			var insertedPoints = DoAppend(gisPoints);
			NotifyInserted(insertedPoints);
			NotifyModelChanged();
		}
		public void Append(GisWaypoint gisPoint)
		{
			Append(new List<GisWaypoint> { gisPoint });
		}
		/// <summary>
		/// Inserts after the current last point through the undo path; on an empty model the base
		/// index is -1, so the point goes to index 0. A missing time becomes zero.
		/// </summary>
		public bool Append(GisGeoPointConst coord, double velocity, TimeSpan? time = null)
		{
			return Insert(points.Count - 1, true, coord, velocity, time);
		}

		/// <summary>
		/// Each appended point keeps its GIS time unless that time is later than the previous GIS
		/// time. In that case it is placed the same gap after the previous point's model time,
		/// which may have been re-timed. Example: previous model time 10 s (GIS 8 s), new GIS time
		/// 12 s gives 10 + 4 = 14 s. The first new point measures its gap from the existing last
		/// point.
		/// </summary>
		private SortedSet<int> DoAppend(IEnumerable<GisWaypoint> gisPoints)
		{
			var insertedPoints = new SortedSet<int>();
			var prevPoint = points.Count > 0 ? points.Last() : null;
			var prevGisPoint = points.Count > 0 ? new GisWaypoint(prevPoint.Latitude, prevPoint.Longitude, prevPoint.Altitude, prevPoint.Speed, prevPoint.Time) : null;
			var ind = points.Count;
			foreach (var gisPoint in gisPoints)
			{
				var exPoint = new WaypointEx();
				exPoint.GeoCoord = new GisGeoPointConst(gisPoint);
				exPoint.Velocity = gisPoint.Speed;
				exPoint.Time = gisPoint.Time;
				if (prevPoint != null && gisPoint.Time > prevGisPoint.Time)
				{
					exPoint.Time = prevPoint.Time.AdvanceTimeSpan(gisPoint.Time - prevGisPoint.Time);
				}
				points.Add(exPoint);
				insertedPoints.Add(ind);
				// Non-recursive: only the new point is re-timed against its predecessor, and no
				// indices are collected because the caller reports the whole batch as Inserted.
				MakeReachable(ind, false, null);
				prevPoint = exPoint;
				prevGisPoint = gisPoint;
				ind++;
			}
			return insertedPoints;
		}

		/// <summary>
		/// basePointIndex plus afterBasePoint gives the list position the new point will occupy;
		/// the time defaults to zero.
		/// </summary>
		public bool Insert(int basePointIndex, bool afterBasePoint, GisGeoPointConst coord, double velocity, TimeSpan? time = null)
		{
			var insertionIndex = afterBasePoint ? basePointIndex + 1 : basePointIndex;
			var insertInfo = CreateSingleInsertInfo(insertionIndex, coord, velocity, time ?? TimeSpan.Zero);
			return DoInsertAction(insertInfo);
		}

		/// <summary>
		/// Single-point edits snapshot the current point, change the snapshot and send it as a
		/// one-point chunk. An out-of-range index throws ArgumentException from CreatePointDump
		/// instead of returning false.
		/// </summary>
		public bool Modify(int index, GisGeoPointConst coord)
		{
			var modInfo = CreateSingleModifyInfo(index, pointDump =>
			{
				pointDump.GeoCoord = coord;
				return pointDump;
			});
			return DoModifyAction(modInfo);
		}

		public bool Modify(int index, double velocity)
		{
			var modInfo = CreateSingleModifyInfo(index, pointDump =>
			{
				pointDump.Velocity = velocity;
				return pointDump;
			});
			return DoModifyAction(modInfo);
		}
		public bool Modify(int index, GisGeoPointConst coord, double velocity)
		{
			var modInfo = CreateSingleModifyInfo(index, pointDump =>
			{
				pointDump.Velocity = velocity;
				pointDump.GeoCoord = coord;
				return pointDump;
			});
			return DoModifyAction(modInfo);
		}
		public bool Modify(int index, double velocity, TimeSpan time)
		{
			var modInfo = CreateSingleModifyInfo(index, pointDump =>
			{
				pointDump.Velocity = velocity;
				pointDump.Time = time;
				return pointDump;
			});
			return DoModifyAction(modInfo);
		}
		/// <summary>
		/// Returns false without acting when neither value is given; otherwise every index in the
		/// set gets the same new velocity and/or altitude.
		/// </summary>
		public bool Modify(ISet<int> indices, double? velocity, double? altitude)
		{
			if (velocity == null && altitude == null)
				return false;
			return ModifyPointsSet(indices, (ind, pointDump) =>
			{
				if (velocity != null)
					pointDump.Velocity = velocity.Value;
				if (altitude != null)
					pointDump.GeoCoord = pointDump.GeoCoord.ChangedAltitude(altitude.Value);
				return pointDump;
			});
		}

		/// <summary>
		/// Element i of elevations becomes the altitude of point i. The list must not be longer
		/// than the point count, or CheckPointIndexSet rejects the range.
		/// </summary>
		public bool Modify(List<double> elevations)
		{
			return Modify(0, elevations.Count, (ind, pos) => pos.ChangedAltitude(elevations[ind]));
		}
		public bool Modify(int startIndex, int pastTheEndIndex, Func<int, GisGeoPointConst, GisGeoPointConst> coordChanger)
		{
			var indices = SetUtils.CreatePointIndexRange(startIndex, pastTheEndIndex);
			return ModifyPointsSet(indices, (ind, pointDump) =>
			{
				pointDump.GeoCoord = coordChanger.Invoke(ind, pointDump.GeoCoord);
				return pointDump;
			});
		}
		/// <summary>
		/// Splits the indices into runs of consecutive points. Each run becomes one chunk holding
		/// the changed snapshots and the current time gaps to its outer neighbours, which
		/// AdjustPointBlocks uses later to restore the spacing around the run.
		/// </summary>
		private bool ModifyPointsSet(ISet<int> indices, Func<int, WaypointDump, WaypointDump> modifier)
		{
			if (!CheckPointIndexSet(indices))
				return false;
			var modInfo = new ExtendedWaypointsInfo();
			var ranges = SetUtils.SplitSet(indices);
			foreach (var range in ranges)
			{
				var pointsModified = CreatePointsDump(range.Min, range.Count, modifier);
				modInfo.Chunks.Add(new ExtendedWaypointChunk
				{
					Index = range.Min,
					points = pointsModified,
					PreReminder = GetPreReminder(range.Min),
					PostReminder = GetPostReminder(range.Min, range.Count),
				});
			}
			return DoModifyAction(modInfo);
		}

		public bool Delete(int index)
		{
			var info = CreateSingleDeleteInfo(index);
			return DoDeleteAction(info);
		}

		/// <summary>
		/// Expands the range into an explicit set, so count 3 from index 5 deletes 5, 6 and 7.
		/// </summary>
		public bool Delete(int startIndex, int count)
		{
			var pointsToDelete = new SortedSet<int>();
			for (var i = startIndex; i < startIndex + count; i++)
				pointsToDelete.Add(i);
			return Delete(pointsToDelete);
		}
		/// <summary>
		/// Each run of consecutive indices becomes one deletion chunk carrying the current gap to
		/// the point before it.
		/// </summary>
		public bool Delete(ISet<int> pointsToDelete)
		{
			var deleteInfo = new ReducedWaypointsInfo();
			var ranges = SetUtils.SplitSet(pointsToDelete);
			foreach (var range in ranges)
			{
				deleteInfo.Chunks.Add(new ReducedWaypointChunk
				{
					StartIndex = range.Min,
					Size = range.Count,
					PreReminder = GetPreReminder(range.Min),
				});
			}
			return DoDeleteAction(deleteInfo);
		}
		/// <summary>
		/// Deletes from startIndex through the last point.
		/// </summary>
		public bool DeleteTail(int startIndex)
		{
			var pointsToDelete = SetUtils.CreatePointIndexRange(startIndex, points.Count);
			return Delete(pointsToDelete);
		}

		/// <summary>
		/// The index is stored without a range check; SelectionChanged is raised only for an old or
		/// new index that maps to an existing point.
		/// </summary>
		public void Select(int index)
		{
			var oldValue = selectedIndex;
			selectedIndex = index;
			NotifySelectionChanged(selectedIndex, oldValue);
		}

		public bool IsPointSelected(int index)
		{
			if (index < 0 || index >= points.Count)
				return false;
			return selectedIndex == index;
		}

		/// <summary>
		/// The three Do*Action methods wrap the description in a revertible action and hand it to
		/// the undo client with the matching label; the returned bool comes from DoAction.
		/// </summary>
		private bool DoInsertAction(ExtendedWaypointsInfo insertInfo)
		{
			if (insertInfo == null)
				return false;
			var insertAction = CreateInsertManyAction(insertInfo);
			return undoRedoClient.DoAction(insertAction, internalActionsDict.InsertPoint);
		}
		private bool DoModifyAction(ExtendedWaypointsInfo modifyInfo)
		{
			if (modifyInfo == null)
				return false;
			var modifyAction = CreateModifyManyAction(modifyInfo);
			return undoRedoClient.DoAction(modifyAction, internalActionsDict.ModifyPoint);
		}
		private bool DoDeleteAction(ReducedWaypointsInfo deleteInfo)
		{
			if (deleteInfo == null)
				return false;
			var deleteAction = CreateDeleteManyAction(deleteInfo);
			return undoRedoClient.DoAction(deleteAction, internalActionsDict.DeletePoint);
		}

		private ExtendedWaypointsInfo CreateSingleInsertInfo(int index, GisGeoPointConst coord, double velocity, TimeSpan time)
		{
			var pointDump = new WaypointDump(coord, velocity, time);
			var many = PointDumpToModInsertInfo(index, pointDump);
			return many;
		}
		private ExtendedWaypointsInfo CreateSingleModifyInfo(int index, Func<WaypointDump, WaypointDump> waypointDumpModFunc)
		{
			var pointDump = CreatePointDump(index);
			pointDump = waypointDumpModFunc.Invoke(pointDump);
			var modInfo = PointDumpToModInsertInfo(index, pointDump);
			return modInfo;
		}
		private ReducedWaypointsInfo CreateSingleDeleteInfo(int index)
		{
			return new ReducedWaypointsInfo { Chunks = { new ReducedWaypointChunk { StartIndex = index, Size = 1, PreReminder = GetPreReminder(index) } } };
		}
		private ExtendedWaypointsInfo PointDumpToModInsertInfo(int index, WaypointDump pointDump)
		{
			var chunk = new ExtendedWaypointChunk();
			chunk.Index = index;
			chunk.points.Add(pointDump);
			chunk.PreReminder = GetPreReminder(index, pointDump);
			chunk.PostReminder = GetPostReminder(index, 1);
			var many = new ExtendedWaypointsInfo { Chunks = { chunk } };
			return many;
		}

		/// <summary>
		/// The second delegate builds the inverse action from the model's points as they are when
		/// it runs (CreatePointsDump reads live points), not from values stored in modifyInfo.
		/// </summary>
		private IRevertibleAction CreateModifyManyAction(ExtendedWaypointsInfo modifyInfo)
		{
			return new SimpleAction
			(
				() => DoModifyMany(modifyInfo),
				() => CreateModifyManyAction(ReverseModifyInfo(modifyInfo))
			);
		}
		/// <summary>
		/// The inverse re-inserts the deleted points by dumping them from the list, so it can only
		/// capture them while they are still present.
		/// </summary>
		private IRevertibleAction CreateDeleteManyAction(ReducedWaypointsInfo deleteInfo)
		{
			return new SimpleAction
			(
				() => DoDelete(deleteInfo),
				() => CreateInsertManyAction(DeleteInfoToInsertInfo(deleteInfo))
			);
		}
		private IRevertibleAction CreateInsertManyAction(ExtendedWaypointsInfo insertInfo)
		{
			return new SimpleAction
			(
				() => DoInsertMany(insertInfo),
				() => CreateDeleteManyAction(InsertInfoToDeleteInfo(insertInfo))
			);
		}

		/// <summary>
		/// Inverse descriptions set Primary to false. That flag reaches ApplyPointTimeHint as the
		/// strong argument, so user-initiated edits are re-timed with the strict check and
		/// reversals with the tolerant one.
		/// </summary>
		private ReducedWaypointsInfo InsertInfoToDeleteInfo(ExtendedWaypointsInfo insertInfo)
		{
			var deleteInfo = new ReducedWaypointsInfo();
			deleteInfo.Primary = false;
			ChunksUtils.InsertInfoToDeleteInfo(insertInfo.Chunks, (insertPos, futureInsertedPos, size) =>
			{
				deleteInfo.Chunks.Add(new ReducedWaypointChunk { StartIndex = futureInsertedPos, Size = size, PreReminder = GetPreReminder(insertPos) });
			});
			return deleteInfo;
		}
		private ExtendedWaypointsInfo DeleteInfoToInsertInfo(ReducedWaypointsInfo deleteInfo)
		{
			var insertInfo = new ExtendedWaypointsInfo();
			insertInfo.Primary = false;
			ChunksUtils.DeleteInfoToInsertInfo(deleteInfo.Chunks, (deletePos, futureInsertPos, size) =>
			{
				var chunk = new ExtendedWaypointChunk();
				chunk.Index = futureInsertPos;
				chunk.points = CreatePointsDump(deletePos, size);
				chunk.PreReminder = GetPreReminder(deletePos);
				chunk.PostReminder = GetPostReminder(deletePos, size);
				insertInfo.Chunks.Add(chunk);
			});
			return insertInfo;
		}
		private ExtendedWaypointsInfo ReverseModifyInfo(ExtendedWaypointsInfo insertInfo)
		{
			var result = new ExtendedWaypointsInfo();
			result.Primary = false;
			foreach (var chunk in insertInfo.Chunks)
			{
				var newChunk = new ExtendedWaypointChunk();
				newChunk.Index = chunk.Index;
				newChunk.points = CreatePointsDump(chunk.Index, chunk.points.Count);
				newChunk.PreReminder = GetPreReminder(chunk.Index);
				newChunk.PostReminder = GetPostReminder(chunk.Index, chunk.points.Count);
				result.Chunks.Add(newChunk);
			}
			return result;
		}

		/// <summary>
		/// Throws for any index outside the list, so callers must validate indices first.
		/// </summary>
		private WaypointDump CreatePointDump(int index)
		{
			var point = GetPointByIndex(index);
			if (point == null)
				throw new ArgumentException("Wrong point index");
			return point.GetDump();
		}
		/// <summary>
		/// modifyFunc receives the absolute point index together with that point's snapshot.
		/// </summary>
		private List<WaypointDump> CreatePointsDump(int startIndex, int count, Func<int, WaypointDump, WaypointDump> modifyFunc = null)
		{
			var dump = new List<WaypointDump>(count);
			for (int i = 0; i < count; i++)
			{
				var ind = i + startIndex;
				var point = GetPointByIndex(ind);
				var pDump = CreatePointDump(ind);
				if (modifyFunc != null)
					pDump = modifyFunc.Invoke(ind, pDump);
				dump.Add(pDump);
			}
			return dump;
		}

		/// <summary>
		/// Gap from a chunk's last point to the point after it. Example: start 3, count 2 gives
		/// time(5) - time(4). It is zero when either point is missing, e.g. a chunk ending at the
		/// last point.
		/// </summary>
		private TimeSpan GetPostReminder(int chunkStartIndex, int count)
		{
			var lastChunkPoint = GetPointByIndex(chunkStartIndex + count - 1);
			var nextPoint = GetPointByIndex(chunkStartIndex + count);
			if (lastChunkPoint == null || nextPoint == null)
				return TimeSpan.Zero; //dummy
			return nextPoint.Time - lastChunkPoint.Time;
		}
		/// <summary>
		/// Gap from the point before the chunk to the chunk's first point; zero when the chunk
		/// starts at index 0 or past the end.
		/// </summary>
		private TimeSpan GetPreReminder(int chunkStartIndex)
		{
			var chunkFirstPoint = GetPointByIndex(chunkStartIndex);
			var prevPointwtf = GetPointByIndex(chunkStartIndex - 1);
			if (chunkFirstPoint == null || prevPointwtf == null)
				return TimeSpan.Zero; //dummy
			return chunkFirstPoint.Time - prevPointwtf.Time;
		}
		/// <summary>
		/// Insertion variant: the new point is not in the list yet, so its gap is measured from its
		/// snapshot time to the point currently at index - 1. A zero or negative gap becomes zero.
		/// </summary>
		private TimeSpan GetPreReminder(int chunkStartIndex, WaypointDump startPointDump)
		{
			var prevPointwtf = GetPointByIndex(chunkStartIndex - 1);
			if (prevPointwtf == null)
				return TimeSpan.Zero; //dummy
			var timeTrim = startPointDump.Time - prevPointwtf.Time;
			if (timeTrim.Ticks <= 0)
				return TimeSpan.Zero; //dummy
			return timeTrim;
		}

		private void DoSetTrajectory(IEnumerable<GisWaypoint> gisPoints)
		{
			DoClear();
			DoAppend(gisPoints);
		}

		/// <summary>
		/// BaseDateTime and statistics are reset even for an empty model, but Cleared and
		/// ModelChanged fire only when points were actually removed.
		/// </summary>
		private void DoClear()
		{
			BaseDateTime = null;
			statistics = new Statistics();
			if (points.Count > 0)
			{
				points.Clear();
				NotifyCleared();
				NotifyModelChanged();
			}
		}
		/// <summary>
		/// Inserted indices are reported as Inserted. Other indices whose time or reachability
		/// changed during block adjustment are reported as Moved, after the inserted ones are
		/// removed from that set so no index is reported twice.
		/// </summary>
		private bool DoInsertMany(ExtendedWaypointsInfo insertInfo)
		{
			if (insertInfo == null)
				return false;
			var insertMulti = ChunksUtils.CreateMultipleInsertion(insertInfo.Chunks, pointData =>
			{
				return new WaypointEx((WaypointDump)pointData);
			});
			points.InsertMany(insertMulti);
			var coreChanges = ChunksUtils.GetInsertedPointsIndexSet(insertInfo.Chunks);
			var sideChanges = new SortedSet<int>();
			var pointBlocks = PointsBlockStack.BuildPointBlocks(insertInfo.Chunks, true, points.Count);
			AdjustPointBlocks(pointBlocks, sideChanges, insertInfo.Primary);
			SeparateCoreChangesFromSideChanges(coreChanges, sideChanges);
			NotifyInserted(coreChanges);
			NotifyMoved(sideChanges);
			NotifyModelChanged();
			return true;
		}
		/// <summary>
		/// Writes the new snapshots over the existing points, then re-times the affected blocks;
		/// both the edited indices and any re-timed neighbours are reported as Moved.
		/// </summary>
		private bool DoModifyMany(ExtendedWaypointsInfo modifyInfo)
		{
			if (modifyInfo == null)
				return false;
			var pointsModified = new HashSet<int>();
			foreach (var chunk in modifyInfo.Chunks)
			{
				for (int i = 0; i < chunk.points.Count; i++)
				{
					var ind = chunk.Index + i;
					var point = GetPointByIndex(ind);
					var dump = chunk.points[i];
					point.SetDump(dump);
					pointsModified.Add(ind);
				}
			}
			var pointBlocks = PointsBlockStack.BuildPointBlocks(modifyInfo.Chunks, false, points.Count);
			AdjustPointBlocks(pointBlocks, pointsModified, modifyInfo.Primary);
			NotifyMoved(pointsModified);
			NotifyModelChanged();
			return true;
		}
		private bool DoDelete(ReducedWaypointsInfo info)
		{
			if (info == null)
				return false;
			// pointsMask is the set of removed indices, used both for the removal and for the
			// Deleted event.
			var pointsMask = ChunksUtils.CreateMultipleRemoval(info.Chunks);
			points.RemoveMany(pointsMask);
			if (pointsMask.Contains(selectedIndex))
				selectedIndex = -1;
			var pointBlocks = PointsBlockStack.BuildPointBlocks(info.Chunks, points.Count);
			var pointsModified = new HashSet<int>();
			AdjustPointBlocks(pointBlocks, pointsModified, info.Primary);
			NotifyDeleted(pointsMask);
			NotifyMoved(pointsModified);
			NotifyModelChanged();
			return true;
		}

		/// <summary>
		/// True for an empty model, and always true while consistency checks are disabled.
		/// </summary>
		public bool CheckModelConsistent()
		{
			for (int i = 0; i < points.Count; i++)
			{
				if (!CheckPointConsistent(i))
					return false;
			}
			return true;
		}

		/// <summary>
		/// A point is reachable when the segment arriving from its predecessor is consistent. The
		/// first point has no predecessor, so it passes only when its time is zero: index 0 with
		/// time 5 s checks index -1, which returns false.
		/// </summary>
		public bool CheckPointReachable(int index, bool strong = false)
		{
			if (index == 0 && points.Count != 0)
			{
				if (points[index].Time.Ticks == 0)
					return true;
			}
			return CheckPointConsistent(index - 1, strong);
		}
		/// <summary>
		/// Checks the segment from index to index + 1. Both points must be flagged reachable, the
		/// next time must not be TimeSpan.MaxValue, time must not go backwards, and the distance
		/// must match velocity times elapsed time. Example: 5 m/s over 4 s requires 20 m. The last
		/// point passes on its own flag alone.
		/// </summary>
		public bool CheckPointConsistent(int index, bool strong = false)
		{
			if (consistencyChecksDisabled)
				return true;
			if (index >= points.Count || index < 0)
				return false;
			var lastPoint = points[index];
			var nextPoint = index + 1 < points.Count ? points[index + 1] : null;
			if (!lastPoint.IsReachable)
				return false;
			if (nextPoint == null)
				return true;
			if (!nextPoint.IsReachable)
				return false;
			if (nextPoint.Time == TimeSpan.MaxValue)
				return false;
			var dTime = nextPoint.Time - lastPoint.Time;
			var dTimeSec = dTime.TotalSeconds;
			if (dTimeSec < 0)
				return false;
			var distance = (nextPoint.OrthoCoord - lastPoint.OrthoCoord).GetLength();
			var requiredVelocity = lastPoint.Velocity;
			var requiredDistance = requiredVelocity * dTimeSec;
			// Strong mode uses only the plain distance comparison. The tolerant path propagates
			// coordinate precision into a velocity tolerance and back into a distance tolerance
			// before comparing, and records the largest errors seen.
			if (strong)
				return accuracy.CheckDistancesEqual(distance, requiredDistance);
			if (EnableFastReachabilityCheck)
			{
				if (accuracy.CheckDistancesEqual(distance, requiredDistance))
					return true;
			}
			var distAcc = accuracy.GetGeoCoordDistanceAccuracy(lastPoint.GeoCoord, nextPoint.GeoCoord);
			var velAcc = accuracy.CalcVelocityAccuracy(distance, distAcc, dTimeSec, 0.001);
			var distAcc2 = accuracy.CalcDistanceAccuracy(requiredVelocity, velAcc, dTimeSec, 0.001);
			var result = accuracy.CheckDistancesEqual(distance, distAcc, requiredDistance, distAcc2);
			statistics.MaxVelocityError = Math.Max(Math.Abs(velAcc), statistics.MaxVelocityError);
			statistics.MaxDistanceError = Math.Max(Math.Abs(distAcc), statistics.MaxDistanceError);
			statistics.MaxReachabilityError = Math.Max(Math.Abs(distance - requiredDistance), statistics.MaxReachabilityError);
			return result;
		}

		/// <summary>
		/// Scans from the start and stops at the first unreachable point. Example: points 0 and 1
		/// pass and 2 fails gives 1; an empty model or an unreachable first point gives -1.
		/// </summary>
		public int GetLastReachablePointIndex()
		{
			int i;
			for (i = 0; i < points.Count; i++)
			{
				if (!CheckPointReachable(i))
					break;
			}
			return i - 1;
		}
		public Waypoint GetLastReachablePoint()
		{
			var ind = GetLastReachablePointIndex();
			return ind < 0 ? null : points[ind];
		}

		/// <summary>
		/// Blocks are handled in stack order and each uses the already-corrected times of the one
		/// before. The target start time is the block's own current time for the first block or
		/// when the previous block has no reminder. Otherwise it is the previous block's last time
		/// plus that reminder, which restores the gap recorded before the edit.
		/// </summary>
		private void AdjustPointBlocks(PointsBlockStack pointsBlockStack, ISet<int> pointsModifiedOut, bool primaryModification)
		{
			PointsBlock prevBlock = null;
			foreach (var block in pointsBlockStack)
			{
				var time = prevBlock == null || !prevBlock.Reminder.HasValue
					? GetPointByIndex(block.StartIndex).Time
					: GetPointByIndex(prevBlock.LastIndex).Time + prevBlock.Reminder.Value;
				ApplyTimeCorrection(time, block.StartIndex, block.StartIndex + block.Count, pointsModifiedOut, primaryModification);
				prevBlock = block;
			}
		}
		/// <summary>
		/// If the start point accepts the hint, the rest of the block shifts by the same delta,
		/// keeping internal spacing. Example: start 30 s with hint 32 s shifts points at 31 s and
		/// 35 s to 33 s and 37 s. Each point is then re-checked singly. If the hint is refused, the
		/// whole block is flagged unreachable.
		/// </summary>
		private void ApplyTimeCorrection(TimeSpan timeHint, int startIndex, int pastTheEndIndex, ISet<int> pointsUpdatedOut, bool primaryModification)
		{
			if (startIndex < 0 || startIndex >= points.Count)
				return;
			var initialTime = points[startIndex].Time;
			var applied = TryApplyTimeHint(startIndex, timeHint, pointsUpdatedOut, primaryModification);
			if (applied)
			{
				var timeDiff = points[startIndex].Time - initialTime;
				if (timeDiff != TimeSpan.Zero)
				{
					for (int i = startIndex + 1; i < pastTheEndIndex; i++)
					{
						points[i].Time = points[i].Time.AdvanceTimeSpan(timeDiff);
						pointsUpdatedOut.Add(i);
					}
				}
				MakeReachable(startIndex + 1, pastTheEndIndex, false, pointsUpdatedOut);
				return;
			}
			for (int i = startIndex; i < pastTheEndIndex; i++)
			{
				points[i].IsReachable = false;
				pointsUpdatedOut.Add(i);
			}
		}
		/// <summary>
		/// A point whose predecessor is unreachable or has time MaxValue cannot take any time, so
		/// the hint is refused before touching it.
		/// </summary>
		private bool TryApplyTimeHint(int index, TimeSpan timeHint, ISet<int> pointsUpdatedOut, bool primaryModification)
		{
			if (CheckIfPointCantBeReachable(index))
				return false;
			var result = ApplyPointTimeHint(index, timeHint, pointsUpdatedOut, primaryModification);
			return result;
		}

		/// <summary>
		/// Sets the hinted time, then lets MakeReachable correct this one point; a hint that
		/// already satisfies the check is kept as is. If the point still ends unreachable, its
		/// snapshot is restored and false returned. It is reported as updated only when its final
		/// time differs from the original.
		/// </summary>
		private bool ApplyPointTimeHint(int pointIndex, TimeSpan timeHint, ISet<int> pointsUpdatedOut, bool primaryModification)
		{
			var focusedPoint = GetPointByIndex(pointIndex);
			if (focusedPoint == null)
				return false;
			var dump = focusedPoint.GetDump();
			focusedPoint.Time = timeHint;
			MakeReachable(pointIndex, false, pointsUpdatedOut, primaryModification);
			if (!points[pointIndex].IsReachable)
			{
				points[pointIndex].SetDump(dump);
				return false;
			}
			if (dump.Time != focusedPoint.Time)
				pointsUpdatedOut.Add(pointIndex);
			return true;
		}

		/// <summary>
		/// Works through a pending set, always taking the smallest index. Indices a pass already
		/// touched are dropped so a recursive pass does not revisit them, and the taken index is
		/// always removed so the loop ends even when nothing changed.
		/// </summary>
		private void MakeReachable(int startIndex, int pastTheEndIndex, bool recursive, ISet<int> pointsModifiedOut)
		{
			if(consistencyChecksDisabled)
				return;
			var allPointsToMakeReachable = SetUtils.CreatePointIndexRange(startIndex, pastTheEndIndex);
			var changedIndex = new HashSet<int>();
			while (allPointsToMakeReachable.Count > 0)
			{
				var point = allPointsToMakeReachable.First();
				changedIndex.Clear();
				MakeReachable(point, recursive, changedIndex);
				if (pointsModifiedOut != null)
					pointsModifiedOut.UnionWith(changedIndex);
				foreach (var index in changedIndex)
					allPointsToMakeReachable.Remove(index);
				allPointsToMakeReachable.Remove(point);
			}
		}
		/// <summary>
		/// Walks forward while the current point fails the reachability check. A blocked point is
		/// only flagged unreachable. A point that was flagged unreachable is first re-flagged, and
		/// its time is kept if that alone satisfies the check; otherwise its time is recomputed
		/// from the predecessor. Non-recursive calls stop after one point. Index 0 has no
		/// predecessor, so a failing first point is set to time zero.
		/// </summary>
		private void MakeReachable(int initialIndex, bool recursive, ISet<int> pointsModifiedOut, bool strong = false)
		{
			for (var curr = initialIndex; curr < points.Count && !CheckPointReachable(curr, strong); curr++)
			{
				var currentPoint = GetPointByIndex(curr);
				var prevPoint = GetPointByIndex(curr - 1);
				if (CheckIfPointCantBeReachable(curr))
				{
					currentPoint.IsReachable = false;
				}
				else
				{
					bool applyTime = true;
					if (!currentPoint.IsReachable)
					{
						currentPoint.IsReachable = true;
						if (CheckPointReachable(curr, strong))
						{
							applyTime = false;
						}
					}
					if (applyTime)
					{
						var time = GetTimeToCoord(currentPoint.OrthoCoord, prevPoint);
						AdjustPointForTime(time, currentPoint, prevPoint);
					}
				}
				if (pointsModifiedOut != null)
					pointsModifiedOut.Add(curr);
				if (!recursive)
					break;
			}
		}

		/// <summary>
		/// MaxValue marks the point unreachable. With quantization on, the rounded time is kept and
		/// the point is slid along the line from its predecessor to the distance velocity times
		/// elapsed time, so position and time agree again.
		/// </summary>
		private void AdjustPointForTime(TimeSpan reachablePointTime, WaypointEx currentPoint, WaypointEx prevPoint)
		{
			if (reachablePointTime == TimeSpan.MaxValue)
			{
				currentPoint.IsReachable = false;
				return;
			}
			currentPoint.IsReachable = true;
			if (PointTimeQuantizationEnabled)
			{
				currentPoint.Time = TimeUtils.RoundTimeSpan(reachablePointTime, PointTimeRoundAccuracyMs);
				if (prevPoint != null)
					currentPoint.OrthoCoord = GetCoordForTime(currentPoint.Time, prevPoint, currentPoint.OrthoCoord);
			}
			else
			{
				currentPoint.Time = reachablePointTime;
			}
		}
		private void AdjustPointForVelocity(double velocity, WaypointEx pointToAdjustVelocity, WaypointEx nextPoint)
		{
			if (pointToAdjustVelocity == null)
				return;
			if (nextPoint == null)
			{
				pointToAdjustVelocity.Velocity = 0;
				return;
			}
			if (double.IsInfinity(velocity))
			{
				nextPoint.IsReachable = false;
				return;
			}
			nextPoint.IsReachable = true;
			pointToAdjustVelocity.Velocity = velocity;
		}

		/// <summary>
		/// Returns true for an index outside the list, or when the predecessor is unreachable or
		/// has time MaxValue; the first point is never blocked by a predecessor.
		/// </summary>
		private bool CheckIfPointCantBeReachable(int pointIndex)
		{
			var currentPoint = GetPointByIndex(pointIndex);
			var prevPoint = GetPointByIndex(pointIndex - 1);
			if (currentPoint == null)
				return true;
			if (prevPoint == null)
				return false;
			if (!prevPoint.IsReachable)
				return true;
			if (prevPoint.Time == TimeSpan.MaxValue)
				return true;
			return false;
		}

		/// <summary>
		/// Arrival time is the predecessor's time plus distance divided by its velocity. Example:
		/// 10 s plus 50 m at 5 m/s gives 20 s. A zero distance keeps the predecessor's time even at
		/// zero velocity, and with no predecessor the result is zero.
		/// </summary>
		private TimeSpan GetTimeToCoord(OrthoPoint coord, Waypoint prevPoint)
		{
			// ReSharper disable once RedundantAssignment
			var result = new TimeSpan();
			if (prevPoint != null)
			{
				var distance = (coord - prevPoint.OrthoCoord).GetLength();
				var sec = distance == 0 ? 0: distance/prevPoint.Velocity;
				result = prevPoint.Time.AdvanceTimeSpan(sec);
			}
			return result;
		}

		private double GetVelocityToCoord(Waypoint currPoint, Waypoint nextPoint)
		{
			if (currPoint == null || nextPoint == null)
				return 0;
			var dist = (nextPoint.OrthoCoord - currPoint.OrthoCoord).GetLength();
			var sec = nextPoint.Time - currPoint.Time;
			return dist / sec.TotalSeconds;
		}

		/// <summary>
		/// A time earlier than the predecessor's counts as zero elapsed, which returns the
		/// predecessor's own position. Example: predecessor at 10 s moving 2 m/s, time 13 s gives a
		/// point 6 m along the original direction.
		/// </summary>
		private OrthoPoint GetCoordForTime(TimeSpan currPointTime, Waypoint prevPoint, OrthoPoint currentPointCoord)
		{
			if (prevPoint == null)
				return new OrthoPoint();
			var seconds = currPointTime < prevPoint.Time ? new TimeSpan() : currPointTime - prevPoint.Time;
			var dist = prevPoint.Velocity*seconds.TotalSeconds;
			var predictedVector = (currentPointCoord - prevPoint.OrthoCoord).GetNormalized();
			return prevPoint.OrthoCoord + predictedVector*dist;
		}

		/// <summary>
		/// Raises LongRequest first and then ElevationRequested; the points themselves are not
		/// changed here.
		/// </summary>
		public void RequestElevationForExistingPoints()
		{
			if (notificationsEnabled)
			{
				OnLongRequest();
				ElevationRequested(this, EventArgs.Empty);
			}
		}
		private void OnLongRequest()
		{
			if (LongRequest != null)
				LongRequest();
		}

		private static void SeparateCoreChangesFromSideChanges(ISet<int> coreChanges, ISet<int> sideChanges)
		{
			sideChanges.ExceptWith(coreChanges);
		}
		private void NotifyFilled()
		{
			if (notificationsEnabled && Filled != null)
				Filled(this, EventArgs.Empty);
		}
		private void NotifyCleared()
		{
			if (notificationsEnabled && Cleared != null)
				Cleared(this, EventArgs.Empty);
		}
		private void NotifyInserted(int pointIndex)
		{
			NotifyInserted(new HashSet<int>{ pointIndex });
		}
		private void NotifyInserted(ISet<int> pointIndices)
		{
			if (notificationsEnabled && Inserted != null)
				Inserted(this, new GroupEventInfo(pointIndices));
		}
		private void NotifyMoved(int pointIndex)
		{
			NotifyMoved(new HashSet<int> { pointIndex });
		}
		private void NotifyMoved(ISet<int> pointIndices)
		{
			if (notificationsEnabled && Moved != null && pointIndices.Count > 0)
				Moved(this, new GroupEventInfo(pointIndices));
		}

		private void NotifyDeleted(ISet<int> indexes)
		{
			if (notificationsEnabled && Deleted != null)
				Deleted(this, new GroupEventInfo(indexes));
		}
		/// <summary>
		/// Can fire twice, once for the previously selected point and then for the new one. Nothing
		/// fires when the index is unchanged, and an index that no longer maps to a point is
		/// skipped.
		/// </summary>
		private void NotifySelectionChanged(int newSelectedIndex, int oldSelectedIndex)
		{
			if (notificationsEnabled && SelectionChanged != null && newSelectedIndex != oldSelectedIndex)
			{
				var oldPoint = GetPointByIndex(oldSelectedIndex);
				var newPoint = GetPointByIndex(newSelectedIndex);
				if (oldPoint != null)
					SelectionChanged(this, new SingleEventInfo(oldSelectedIndex, oldPoint));
				if (newPoint != null)
					SelectionChanged(this, new SingleEventInfo(newSelectedIndex, newPoint));
			}

		}
		private void NotifyModelChanged()
		{
			if (notificationsEnabled && ModelChanged != null)
				ModelChanged(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// The set must be non-empty, because Min and Max throw InvalidOperationException on an
		/// empty sequence.
		/// </summary>
		private bool CheckPointIndexSet(ISet<int> indices)
		{
			return indices.Min() >= 0 && indices.Max() < points.Count;
		}
		private bool CheckPointIndexRange(int start, int count)
		{
			return start >= 0 && start + count <= points.Count;
		}

		private WaypointEx GetPointByIndex(int index)
		{
			if (index >= points.Count || index < 0)
				return null;
			return points[index];
		}
		public Waypoint FindPointByIndex(int index)
		{
			if (index >= points.Count || index < 0)
				return null;
			return points[index];
		}
		/// <summary>
		/// Steps one index at a time in the chosen direction until the predicate matches or the
		/// walk leaves the list. index stays -1 when nothing matches, including when startIndex is
		/// out of range.
		/// </summary>
		public Waypoint FindPointByPredicate(int startIndex, bool forward, Func<Waypoint, bool> predicate, out int index)
		{
			index = -1;
			var ind = startIndex;
			while (true)
			{
				var p = FindPointByIndex(ind);
				if (p == null)
					break;
				if (predicate.Invoke(p))
				{
					index = ind;
					return p;
				}
				ind += forward ? 1 : -1;
			}
			return null;
		}

		/// <summary>
		/// Needs points ordered by time. A miss gives the index of the first later point. Example:
		/// times 0, 10, 20 searched for 15 gives 2; searching for 25 runs past the end and gives
		/// -1.
		/// </summary>
		public int FindPointIndexByTime(TimeSpan time)
		{
			var comparer= new PointTimeComparer(time);
			var index = points.BinarySearch(null, comparer);
			if (index < 0)
				index = ~index;
			return index < points.Count ? index : -1;
		}

		/// <summary>
		/// Ignores its second argument, which is the null search value, and compares each list
		/// element's time to the target.
		/// </summary>
		private class PointTimeComparer : IComparer<Waypoint>
		{
			private TimeSpan time;
			public PointTimeComparer(TimeSpan time)
			{
				this.time = time;
			}

			public int Compare(Waypoint x, Waypoint y)
			{
				// ReSharper disable once PossibleNullReferenceException
				return x.Time.CompareTo(time);
			}
		}

		/// <summary>
		/// Without BaseDateTime a fixed default date is used as the origin, and the point's time is
		/// added to it.
		/// </summary>
		public DateTime GetPointDateTime(Waypoint point)
		{
			var baseDateTime = BaseDateTime != null ? BaseDateTime.Value : new DateTime(2000, 1, 1);
			return baseDateTime.AdvanceDateTime(point.Time);
		}
		public DateTime? GetPointDateTime(int index)
		{
			var point = FindPointByIndex(index);
			return point == null ? default(DateTime?) : GetPointDateTime(point);
		}


		/// <summary>
		/// A run of consecutive point snapshots starting at Index, with the time gaps to the points
		/// just before and after the run.
		/// </summary>
		private class ExtendedWaypointChunk : IExtendedInfoChunk, IEnumerable
		{
			public int Index { get; set; }
			public TimeSpan? PreReminder { get; set; }
			public TimeSpan? PostReminder { get; set; }
			public int Count { get { return points.Count; } }
			IEnumerator IEnumerable.GetEnumerator()
			{
				return points.GetEnumerator();
			}
			public IList<WaypointDump> points = new List<WaypointDump>();
		}

		/// <summary>
		/// A run of Size consecutive points to delete from StartIndex, with the gap to the point
		/// before it.
		/// </summary>
		public class ReducedWaypointChunk : IReducedInfoChunk
		{
			public int StartIndex { get; set; }
			public int Size { get; set; }
			public TimeSpan? PreReminder { get; set; }
		}

		/// <summary>
		/// Primary is true for user-initiated descriptions and false for inverses built for undo,
		/// which selects the strict or tolerant re-timing check.
		/// </summary>
		private class ReducedWaypointsInfo
		{
			public readonly IList<ReducedWaypointChunk> Chunks = new List<ReducedWaypointChunk>();
			public bool Primary = true;
		}

		private class ExtendedWaypointsInfo
		{
			public readonly IList<ExtendedWaypointChunk> Chunks = new List<ExtendedWaypointChunk>();
			public bool Primary = true;
		}
	}
}
