/*
 * Implements the map, territory, bookmark, queue and card-union calls of APIInterface without any
 * transport. Each full overload first asks HandleError about the supplied error handler. Only when
 * that returns false does it fetch a positional ArrayList from GetDummySuccess, keyed by the
 * method's own name, cast the entries into the response's properties and pass the response to
 * success. Each short overload forwards to its full overload with null for the error handler,
 * cancel check and progress callback. The full overloads are iterators, so nothing runs until the
 * caller first advances the returned IEnumerator: that step does the work and yields null once,
 * and the next step ends the sequence. The response depends only on what GetDummySuccess returns
 * for the method name, not on the request arguments.
 */
namespace Solleren.TSS.RPC
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
    public partial class APIDummy : global::Solleren.TSS.RPC.APIInterface
    {
        
        /// <summary>
        /// Forwards to the full overload below with no error handler, cancel check or progress
        /// callback. It returns that iterator rather than yielding itself, so nothing happens until
        /// the caller advances the result.
        /// </summary>
        public System.Collections.IEnumerator GetMap(int mapX, int mapY, Nullable<int> sideLength, Action<global::Solleren.TSS.RPC.GetMapResponse> success)
        {
            return this.GetMap(mapX, mapY, sideLength, success, null, null, null);
        }
        
        /// <summary>
        /// Runs on the caller's first MoveNext. Success is invoked synchronously inside that step,
        /// before the single null is yielded, so a coroutine runner sees the callback fire on its
        /// first tick and the enumerator finish on its second.
        /// </summary>
        public System.Collections.IEnumerator GetMap(int mapX, int mapY, Nullable<int> sideLength, Action<global::Solleren.TSS.RPC.GetMapResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The response is built only when HandleError returns false for this handler. When it
            // returns true, success is not called and the enumerator still completes normally
            // after one step.
            if ((this.HandleError(error) == false))
            {
                // The lookup key is the literal method name. Renaming this method without changing
                // the string, or preparing values under a different spelling, breaks the pairing
                // between this call and its prepared values.
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetMap");
                // Every property value is evaluated before success is called. A bad entry
                // therefore throws out of MoveNext, and success never receives a partly built
                // response.
                success(new global::Solleren.TSS.RPC.GetMapResponse {
                            // Entries are read by position: index 0 must hold a List<MapTile> and
                            // index 1 a List<QueueTerritory>. A null entry passes through as a
                            // null list, a list of another element type throws
                            // InvalidCastException, and fewer than two entries makes the ArrayList
                            // indexer throw ArgumentOutOfRangeException.
                            MapTile = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.MapTile>)(arguments[0])),
                            QueueTerritory = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.QueueTerritory>)(arguments[1]))});
            }
            // The single null yield lets a caller treat this like a one-step asynchronous request;
            // a second MoveNext returns false.
            yield return null;
        }
        
        /// <summary>
        /// Forwards the coordinates and optional side length unchanged, with null handler, cancel
        /// check and progress callback.
        /// </summary>
        public System.Collections.IEnumerator GetWarMap(int mapX, int mapY, Nullable<int> sideLength, Action<global::Solleren.TSS.RPC.GetWarMapResponse> success)
        {
            return this.GetWarMap(mapX, mapY, sideLength, success, null, null, null);
        }
        
        /// <summary>
        /// Same one-step iterator shape as GetMap: the callback fires during the first MoveNext,
        /// before the null yield.
        /// </summary>
        public System.Collections.IEnumerator GetWarMap(int mapX, int mapY, Nullable<int> sideLength, Action<global::Solleren.TSS.RPC.GetWarMapResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetWarMap");
                success(new global::Solleren.TSS.RPC.GetWarMapResponse {
                            // Same two-slot layout as GetMap, but slot 0 is a List<WarMapTile> and
                            // slot 1 a List<AllianceWarScore>. A list prepared for GetMap fails
                            // the cast here even though both start with a tile list.
                            MapTile = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.WarMapTile>)(arguments[0])),
                            AllianceWarScoreList = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.AllianceWarScore>)(arguments[1]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards the coordinates and optional side length unchanged, with null handler, cancel
        /// check and progress callback.
        /// </summary>
        public System.Collections.IEnumerator GetStrifeMap(int mapX, int mapY, Nullable<int> sideLength, Action<global::Solleren.TSS.RPC.GetStrifeMapResponse> success)
        {
            return this.GetStrifeMap(mapX, mapY, sideLength, success, null, null, null);
        }
        
        public System.Collections.IEnumerator GetStrifeMap(int mapX, int mapY, Nullable<int> sideLength, Action<global::Solleren.TSS.RPC.GetStrifeMapResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetStrifeMap");
                success(new global::Solleren.TSS.RPC.GetStrifeMapResponse {
                            // Slot 0 uses WarMapTile, as in GetWarMap, so the same tile list
                            // object can appear under both keys. Slot 1 must be a
                            // List<TeamStrifeScore>.
                            MapTile = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.WarMapTile>)(arguments[0])),
                            TeamStrifeScoreList = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.TeamStrifeScore>)(arguments[1]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Takes grid indices ix and iy rather than mapX and mapY, and forwards them with null
        /// handler, cancel check and progress callback.
        /// </summary>
        public System.Collections.IEnumerator GetMapOutline(int ix, int iy, Action<global::Solleren.TSS.RPC.GetMapOutlineResponse> success)
        {
            return this.GetMapOutline(ix, iy, success, null, null, null);
        }
        
        public System.Collections.IEnumerator GetMapOutline(int ix, int iy, Action<global::Solleren.TSS.RPC.GetMapOutlineResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetMapOutline");
                success(new global::Solleren.TSS.RPC.GetMapOutlineResponse {
                            // Slot 0 is cast to string. A null entry yields a null MapTileInfoId,
                            // while any non-string value, including a boxed number, throws
                            // InvalidCastException.
                            MapTileInfoId = ((string)(arguments[0]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator GetWarMapOutline(int ix, int iy, Action<global::Solleren.TSS.RPC.GetWarMapOutlineResponse> success)
        {
            return this.GetWarMapOutline(ix, iy, success, null, null, null);
        }
        
        public System.Collections.IEnumerator GetWarMapOutline(int ix, int iy, Action<global::Solleren.TSS.RPC.GetWarMapOutlineResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetWarMapOutline");
                success(new global::Solleren.TSS.RPC.GetWarMapOutlineResponse {
                            // Same single string slot as GetMapOutline, stored in WarMapTileInfoId
                            // instead.
                            WarMapTileInfoId = ((string)(arguments[0]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards the grid indices with null handler, cancel check and progress callback.
        /// </summary>
        public System.Collections.IEnumerator GetStrifeMapOutline(int ix, int iy, Action<global::Solleren.TSS.RPC.GetStrifeMapOutlineResponse> success)
        {
            return this.GetStrifeMapOutline(ix, iy, success, null, null, null);
        }
        
        public System.Collections.IEnumerator GetStrifeMapOutline(int ix, int iy, Action<global::Solleren.TSS.RPC.GetStrifeMapOutlineResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetStrifeMapOutline");
                success(new global::Solleren.TSS.RPC.GetStrifeMapOutlineResponse {
                            // Same single string slot as the other outline calls, stored in
                            // StrifeMapTileInfoId.
                            StrifeMapTileInfoId = ((string)(arguments[0]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards the notification flag with null handler, cancel check and progress callback.
        /// </summary>
        public System.Collections.IEnumerator GetBaseCaptureList(bool requireNotification, Action<global::Solleren.TSS.RPC.GetBaseCaptureListResponse> success)
        {
            return this.GetBaseCaptureList(requireNotification, success, null, null, null);
        }
        
        public System.Collections.IEnumerator GetBaseCaptureList(bool requireNotification, Action<global::Solleren.TSS.RPC.GetBaseCaptureListResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetBaseCaptureList");
                success(new global::Solleren.TSS.RPC.GetBaseCaptureListResponse {
                            // Slot 0 fills InfoList and slot 1 fills BaseCaptureNotification. Slot
                            // 1 must be a List<string>; a string array or other sequence fails the
                            // cast.
                            InfoList = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.BaseCaptureInfo>)(arguments[0])),
                            BaseCaptureNotification = ((System.Collections.Generic.List<string>)(arguments[1]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator GetBaseCaptureDetail(global::Solleren.TSS.RPC.Position mapPos, Action<global::Solleren.TSS.RPC.GetBaseCaptureDetailResponse> success)
        {
            return this.GetBaseCaptureDetail(mapPos, success, null, null, null);
        }
        
        public System.Collections.IEnumerator GetBaseCaptureDetail(global::Solleren.TSS.RPC.Position mapPos, Action<global::Solleren.TSS.RPC.GetBaseCaptureDetailResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetBaseCaptureDetail");
                success(new global::Solleren.TSS.RPC.GetBaseCaptureDetailResponse {
                            // Slot 0 must hold a BaseCaptureDetail; the detail returned is
                            // whatever was prepared under this key, whichever mapPos is passed.
                            Detail = ((global::Solleren.TSS.RPC.BaseCaptureDetail)(arguments[0]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator RegisterBaseCapture(global::Solleren.TSS.RPC.Position mapPos, Action<global::Solleren.TSS.RPC.RegisterBaseCaptureResponse> success)
        {
            return this.RegisterBaseCapture(mapPos, success, null, null, null);
        }
        
        /// <summary>
        /// As in every full overload here, an exception thrown by success itself propagates out of
        /// the caller's MoveNext, and the null yield is not reached.
        /// </summary>
        public System.Collections.IEnumerator RegisterBaseCapture(global::Solleren.TSS.RPC.Position mapPos, Action<global::Solleren.TSS.RPC.RegisterBaseCaptureResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("RegisterBaseCapture");
                success(new global::Solleren.TSS.RPC.RegisterBaseCaptureResponse {
                            // Slot 0 has the same BaseCaptureInfo list layout as
                            // GetBaseCaptureList, and slot 1 carries RegisterErrorMessage. A null
                            // in slot 1 gives a response with no message, and InfoList is still
                            // delivered through success.
                            InfoList = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.BaseCaptureInfo>)(arguments[0])),
                            RegisterErrorMessage = ((string)(arguments[1]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator DeleteBaseCapture(int baseCaptureId, Action<global::Solleren.TSS.RPC.DeleteBaseCaptureResponse> success)
        {
            return this.DeleteBaseCapture(baseCaptureId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator DeleteBaseCapture(int baseCaptureId, Action<global::Solleren.TSS.RPC.DeleteBaseCaptureResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("DeleteBaseCapture");
                success(new global::Solleren.TSS.RPC.DeleteBaseCaptureResponse {
                            // Only slot 0 is read, so the prepared list needs at least one entry;
                            // any entries after it are ignored.
                            InfoList = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.BaseCaptureInfo>)(arguments[0]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards position, name and optional id unchanged, with null handler, cancel check and
        /// progress callback.
        /// </summary>
        public System.Collections.IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, Nullable<int> bookmarkMapId, Action<global::Solleren.TSS.RPC.SetBookmarkMapResponse> success)
        {
            return this.SetBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, Nullable<int> bookmarkMapId, Action<global::Solleren.TSS.RPC.SetBookmarkMapResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("SetBookmarkMap");
                success(new global::Solleren.TSS.RPC.SetBookmarkMapResponse {
                            // Slot 0 is a single BookmarkMap, unlike GetBookmarkMap, whose slot 0
                            // must be a list of them. Swapping the two prepared values makes both
                            // methods throw InvalidCastException.
                            BookmarkMap = ((global::Solleren.TSS.RPC.BookmarkMap)(arguments[0]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator GetBookmarkMap(Nullable<int> bookmarkMapId, Action<global::Solleren.TSS.RPC.GetBookmarkMapResponse> success)
        {
            return this.GetBookmarkMap(bookmarkMapId, success, null, null, null);
        }
        
        /// <summary>
        /// The optional bookmark id is accepted but does not change which prepared list is
        /// returned.
        /// </summary>
        public System.Collections.IEnumerator GetBookmarkMap(Nullable<int> bookmarkMapId, Action<global::Solleren.TSS.RPC.GetBookmarkMapResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetBookmarkMap");
                success(new global::Solleren.TSS.RPC.GetBookmarkMapResponse {
                            // Slot 0 must be a List<BookmarkMap>, even when a single bookmark is
                            // wanted.
                            BookmarkMap = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.BookmarkMap>)(arguments[0]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<global::Solleren.TSS.RPC.DeleteBookmarkMapResponse> success)
        {
            return this.DeleteBookmarkMap(bookmarkMapId, success, null, null, null);
        }
        
        /// <summary>
        /// Same one-step iterator shape as the other full overloads; the result comes only from the
        /// prepared value for this key.
        /// </summary>
        public System.Collections.IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<global::Solleren.TSS.RPC.DeleteBookmarkMapResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("DeleteBookmarkMap");
                success(new global::Solleren.TSS.RPC.DeleteBookmarkMapResponse {
                            // (int) unboxes slot 0, so it must be a boxed int exactly. A null
                            // entry throws NullReferenceException, and a boxed long or short
                            // throws InvalidCastException even when the value would fit, for
                            // example a boxed 7L.
                            BookmarkMapId = ((int)(arguments[0]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, Nullable<int> bookmarkMapId, Action<global::Solleren.TSS.RPC.SetAllianceBookmarkMapResponse> success)
        {
            return this.SetAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
        }
        
        /// <summary>
        /// Mirrors SetBookmarkMap but reads the values prepared under its own key, so the personal
        /// and alliance variants can return different bookmarks.
        /// </summary>
        public System.Collections.IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, Nullable<int> bookmarkMapId, Action<global::Solleren.TSS.RPC.SetAllianceBookmarkMapResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("SetAllianceBookmarkMap");
                success(new global::Solleren.TSS.RPC.SetAllianceBookmarkMapResponse {
                            // Slot 0 is a single BookmarkMap, the same shape as SetBookmarkMap.
                            BookmarkMap = ((global::Solleren.TSS.RPC.BookmarkMap)(arguments[0]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<global::Solleren.TSS.RPC.DeleteAllianceBookmarkMapResponse> success)
        {
            return this.DeleteAllianceBookmarkMap(bookmarkMapId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<global::Solleren.TSS.RPC.DeleteAllianceBookmarkMapResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("DeleteAllianceBookmarkMap");
                success(new global::Solleren.TSS.RPC.DeleteAllianceBookmarkMapResponse {
                            // Same exact-int unboxing rule as DeleteBookmarkMap: only a boxed int
                            // is accepted in slot 0.
                            BookmarkMapId = ((int)(arguments[0]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards both id sequences and the callback with null handler, cancel check and progress
        /// callback.
        /// </summary>
        public System.Collections.IEnumerator GetDelayQueue(System.Collections.Generic.IEnumerable<Nullable<int>> cityQueueId, System.Collections.Generic.IEnumerable<Nullable<int>> battleQueueId, Action<global::Solleren.TSS.RPC.GetDelayQueueResponse> success)
        {
            return this.GetDelayQueue(cityQueueId, battleQueueId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator GetDelayQueue(System.Collections.Generic.IEnumerable<Nullable<int>> cityQueueId, System.Collections.Generic.IEnumerable<Nullable<int>> battleQueueId, Action<global::Solleren.TSS.RPC.GetDelayQueueResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("GetDelayQueue");
                success(new global::Solleren.TSS.RPC.GetDelayQueueResponse {
                            // Queue comes from slot 0. ReloadTime uses a Nullable<int> cast, so
                            // unlike the plain int slots a null entry is accepted and gives a
                            // ReloadTime with no value, while a boxed 5 gives 5.
                            Queue = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.DelayQueue>)(arguments[0])),
                            ReloadTime = ((Nullable<int>)(arguments[1]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards card ids and both flags unchanged, with null handler, cancel check and progress
        /// callback.
        /// </summary>
        public System.Collections.IEnumerator UnionLevelUp(int baseCardId, System.Collections.Generic.IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<global::Solleren.TSS.RPC.UnionLevelUpResponse> success)
        {
            return this.UnionLevelUp(baseCardId, materialCardId, chargeFlg, dryRun, success, null, null, null);
        }
        
        public System.Collections.IEnumerator UnionLevelUp(int baseCardId, System.Collections.Generic.IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<global::Solleren.TSS.RPC.UnionLevelUpResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("UnionLevelUp");
                success(new global::Solleren.TSS.RPC.UnionLevelUpResponse {
                            // Four slots in order: Card, HelpMessage, Resource, ChangeCard. The
                            // list must have at least four entries, and entries beyond index 3 are
                            // ignored.
                            Card = ((global::Solleren.TSS.RPC.CardCharacter)(arguments[0])),
                            HelpMessage = ((string)(arguments[1])),
                            Resource = ((global::Solleren.TSS.RPC.ResourceSet)(arguments[2])),
                            ChangeCard = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.CardCharacter>)(arguments[3]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, Nullable<int> purchasedItemId, Action<global::Solleren.TSS.RPC.UnionAddSkillResponse> success)
        {
            return this.UnionAddSkill(skillId, baseCardId, materialCardId, purchasedItemId, success, null, null, null);
        }
        
        /// <summary>
        /// The optional purchased item id, like the other request values, has no effect on the
        /// prepared response.
        /// </summary>
        public System.Collections.IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, Nullable<int> purchasedItemId, Action<global::Solleren.TSS.RPC.UnionAddSkillResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("UnionAddSkill");
                success(new global::Solleren.TSS.RPC.UnionAddSkillResponse {
                            // Six slots: 0 Card, 1 ResultType as an unboxed int, 2 HelpMessage, 3
                            // Resource, 4 UserPoint, 5 ChangeCard. ResultType sits at index 1,
                            // shifting HelpMessage to 2 and Resource to 3 compared with
                            // UnionLevelUp. A list prepared for either key therefore fails the
                            // casts in the other.
                            Card = ((global::Solleren.TSS.RPC.CardCharacter)(arguments[0])),
                            ResultType = ((int)(arguments[1])),
                            HelpMessage = ((string)(arguments[2])),
                            Resource = ((global::Solleren.TSS.RPC.ResourceSet)(arguments[3])),
                            UserPoint = ((global::Solleren.TSS.RPC.UserPoint)(arguments[4])),
                            ChangeCard = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.CardCharacter>)(arguments[5]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards all five request values unchanged, with null handler, cancel check and progress
        /// callback.
        /// </summary>
        public System.Collections.IEnumerator SetUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, System.Collections.Generic.IEnumerable<Nullable<int>> cardId, System.Collections.Generic.IEnumerable<Nullable<int>> supportCardId, Action<global::Solleren.TSS.RPC.SetUnitCardCharacterResponse> success)
        {
            return this.SetUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator SetUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, System.Collections.Generic.IEnumerable<Nullable<int>> cardId, System.Collections.Generic.IEnumerable<Nullable<int>> supportCardId, Action<global::Solleren.TSS.RPC.SetUnitCardCharacterResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("SetUnitCardCharacter");
                success(new global::Solleren.TSS.RPC.SetUnitCardCharacterResponse {
                            // Slot 0 is a List<CardCharacter>. The war and strife variants below
                            // read the same layout, so one prepared list is valid under all three
                            // keys.
                            Card = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.CardCharacter>)(arguments[0]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, System.Collections.Generic.IEnumerable<Nullable<int>> cardId, System.Collections.Generic.IEnumerable<Nullable<int>> supportCardId, Action<global::Solleren.TSS.RPC.SetWarUnitCardCharacterResponse> success)
        {
            return this.SetWarUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, System.Collections.Generic.IEnumerable<Nullable<int>> cardId, System.Collections.Generic.IEnumerable<Nullable<int>> supportCardId, Action<global::Solleren.TSS.RPC.SetWarUnitCardCharacterResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("SetWarUnitCardCharacter");
                success(new global::Solleren.TSS.RPC.SetWarUnitCardCharacterResponse {
                            // Same one-slot card list layout as SetUnitCardCharacter, read under
                            // this method's own key.
                            Card = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.CardCharacter>)(arguments[0]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, System.Collections.Generic.IEnumerable<Nullable<int>> cardId, System.Collections.Generic.IEnumerable<Nullable<int>> supportCardId, Action<global::Solleren.TSS.RPC.SetStrifeUnitCardCharacterResponse> success)
        {
            return this.SetStrifeUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, System.Collections.Generic.IEnumerable<Nullable<int>> cardId, System.Collections.Generic.IEnumerable<Nullable<int>> supportCardId, Action<global::Solleren.TSS.RPC.SetStrifeUnitCardCharacterResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("SetStrifeUnitCardCharacter");
                success(new global::Solleren.TSS.RPC.SetStrifeUnitCardCharacterResponse {
                            // Same one-slot card list layout as the unit and war variants.
                            Card = ((System.Collections.Generic.List<global::Solleren.TSS.RPC.CardCharacter>)(arguments[0]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards the optional card id as is, so a null cardId reaches the full overload
        /// unchanged.
        /// </summary>
        public System.Collections.IEnumerator SetVillageCardCharacter(int villageId, Nullable<int> cardId, Action<global::Solleren.TSS.RPC.SetVillageCardCharacterResponse> success)
        {
            return this.SetVillageCardCharacter(villageId, cardId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator SetVillageCardCharacter(int villageId, Nullable<int> cardId, Action<global::Solleren.TSS.RPC.SetVillageCardCharacterResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("SetVillageCardCharacter");
                success(new global::Solleren.TSS.RPC.SetVillageCardCharacterResponse {
                            // Slot 0 is a single CardCharacter, not the list used by the unit
                            // variants above.
                            Card = ((global::Solleren.TSS.RPC.CardCharacter)(arguments[0]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Forwards the village id with null handler, cancel check and progress callback.
        /// </summary>
        public System.Collections.IEnumerator TerritoryToVillage(int villageId, Action<global::Solleren.TSS.RPC.TerritoryToVillageResponse> success)
        {
            return this.TerritoryToVillage(villageId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator TerritoryToVillage(int villageId, Action<global::Solleren.TSS.RPC.TerritoryToVillageResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("TerritoryToVillage");
                success(new global::Solleren.TSS.RPC.TerritoryToVillageResponse {
                            // Slot 0 is unboxed as an int ActionType, and slot 1 is a
                            // QueueTerritory. LevelUpTerritory, RemoveTerritory,
                            // VillageToTerritory and WarVillageToTerritory read the same two-slot
                            // layout.
                            ActionType = ((int)(arguments[0])),
                            Queue = ((global::Solleren.TSS.RPC.QueueTerritory)(arguments[1]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator WarTerritoryToVillage(int villageId, Action<global::Solleren.TSS.RPC.WarTerritoryToVillageResponse> success)
        {
            return this.WarTerritoryToVillage(villageId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator WarTerritoryToVillage(int villageId, Action<global::Solleren.TSS.RPC.WarTerritoryToVillageResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("WarTerritoryToVillage");
                success(new global::Solleren.TSS.RPC.WarTerritoryToVillageResponse {
                            // Adds an unboxed int TacticsPoint at index 2 to the two-slot
                            // territory layout, so its prepared list needs three entries. A list
                            // shaped for TerritoryToVillage throws ArgumentOutOfRangeException at
                            // index 2.
                            ActionType = ((int)(arguments[0])),
                            Queue = ((global::Solleren.TSS.RPC.QueueTerritory)(arguments[1])),
                            TacticsPoint = ((int)(arguments[2]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator LevelUpTerritory(int villageId, Action<global::Solleren.TSS.RPC.LevelUpTerritoryResponse> success)
        {
            return this.LevelUpTerritory(villageId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator LevelUpTerritory(int villageId, Action<global::Solleren.TSS.RPC.LevelUpTerritoryResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("LevelUpTerritory");
                success(new global::Solleren.TSS.RPC.LevelUpTerritoryResponse {
                            // Same ActionType and QueueTerritory layout as TerritoryToVillage.
                            ActionType = ((int)(arguments[0])),
                            Queue = ((global::Solleren.TSS.RPC.QueueTerritory)(arguments[1]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator RemoveTerritory(int villageId, Action<global::Solleren.TSS.RPC.RemoveTerritoryResponse> success)
        {
            return this.RemoveTerritory(villageId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator RemoveTerritory(int villageId, Action<global::Solleren.TSS.RPC.RemoveTerritoryResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("RemoveTerritory");
                success(new global::Solleren.TSS.RPC.RemoveTerritoryResponse {
                            // Same ActionType and QueueTerritory layout as TerritoryToVillage.
                            ActionType = ((int)(arguments[0])),
                            Queue = ((global::Solleren.TSS.RPC.QueueTerritory)(arguments[1]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator VillageToTerritory(int villageId, Action<global::Solleren.TSS.RPC.VillageToTerritoryResponse> success)
        {
            return this.VillageToTerritory(villageId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator VillageToTerritory(int villageId, Action<global::Solleren.TSS.RPC.VillageToTerritoryResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("VillageToTerritory");
                success(new global::Solleren.TSS.RPC.VillageToTerritoryResponse {
                            // Same ActionType and QueueTerritory layout as TerritoryToVillage.
                            ActionType = ((int)(arguments[0])),
                            Queue = ((global::Solleren.TSS.RPC.QueueTerritory)(arguments[1]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator WarVillageToTerritory(int villageId, Action<global::Solleren.TSS.RPC.WarVillageToTerritoryResponse> success)
        {
            return this.WarVillageToTerritory(villageId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator WarVillageToTerritory(int villageId, Action<global::Solleren.TSS.RPC.WarVillageToTerritoryResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("WarVillageToTerritory");
                success(new global::Solleren.TSS.RPC.WarVillageToTerritoryResponse {
                            // Unlike WarTerritoryToVillage, this reads only two slots and has no
                            // TacticsPoint.
                            ActionType = ((int)(arguments[0])),
                            Queue = ((global::Solleren.TSS.RPC.QueueTerritory)(arguments[1]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator CancelQueueTerritory(int villageId, Action<global::Solleren.TSS.RPC.CancelQueueTerritoryResponse> success)
        {
            return this.CancelQueueTerritory(villageId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator CancelQueueTerritory(int villageId, Action<global::Solleren.TSS.RPC.CancelQueueTerritoryResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("CancelQueueTerritory");
                success(new global::Solleren.TSS.RPC.CancelQueueTerritoryResponse {
                            // Slot 1 is a ResourceStatus rather than the QueueTerritory read by
                            // the other territory calls. A list prepared for TerritoryToVillage
                            // fails the cast at index 1 here.
                            ActionType = ((int)(arguments[0])),
                            ResourceStatus = ((global::Solleren.TSS.RPC.ResourceStatus)(arguments[1]))});
            }
            yield return null;
        }
        
        public System.Collections.IEnumerator CancelWarQueueTerritory(int villageId, Action<global::Solleren.TSS.RPC.CancelWarQueueTerritoryResponse> success)
        {
            return this.CancelWarQueueTerritory(villageId, success, null, null, null);
        }
        
        public System.Collections.IEnumerator CancelWarQueueTerritory(int villageId, Action<global::Solleren.TSS.RPC.CancelWarQueueTerritoryResponse> success, global::Solleren.TSS.RPC.RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if ((this.HandleError(error) == false))
            {
                System.Collections.ArrayList arguments = this.GetDummySuccess("CancelWarQueueTerritory");
                success(new global::Solleren.TSS.RPC.CancelWarQueueTerritoryResponse {
                            // Three slots: ActionType, ResourceStatus and an unboxed int
                            // TacticsPoint, which is CancelQueueTerritory's layout plus a trailing
                            // int at index 2.
                            ActionType = ((int)(arguments[0])),
                            ResourceStatus = ((global::Solleren.TSS.RPC.ResourceStatus)(arguments[1])),
                            TacticsPoint = ((int)(arguments[2]))});
            }
            yield return null;
        }
        
        /// <summary>
        /// Takes no request values and forwards success, with null error handler, cancel check and
        /// progress callback, to its four-parameter overload.
        /// </summary>
        public System.Collections.IEnumerator GetDungeon(Action<global::Solleren.TSS.RPC.GetDungeonResponse> success)
        {
            return this.GetDungeon(success, null, null, null);
        }
    }
}
