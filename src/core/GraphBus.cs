/*
 * Builds a table of which apartment buses are connected and answers which buses, and which
 * objects, can be reached from a given bus. Create must run first. It copies the apartment bus
 * list into an array and builds a square matrix in which each bus is linked only to itself. It
 * then marks both directions of every interface as pending and settles pending cells until none
 * remain. Last, it copies type, description, systems and aux data onto level-2 buses from the
 * building bus list. GetReachableObjects and GetLinkedBuses then read one row of that matrix, at
 * the array index whose bus id equals the requested number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using calravia.common.babelfishreader.parse;
using CalraVia.Core.Exceptions;
using calravia.common.babelfishreader.util;
using CalraVia.Core.Logging;

namespace calravia.common.babelfishreader.core
{
    public class GraphBus
    {
        /// <summary>
        /// Cell states of matrixConn: 0 means no known link, 1 a settled link, and -1 a link that
        /// is found but whose row has not yet taken in the other bus's links; a cell only moves
        /// from 0 to -1 to 1.
        /// </summary>
        private const int CELL_DISCONNECTED = 0;
        private const int CELL_CONNECTED = 1;
        private const int CELL_CONNECTED_TO_EXAMINE = -1;
        /// <summary>
        /// Level value that marks a bus whose details scanBusLevel2 takes from the building bus
        /// list.
        /// </summary>
        private const String BUS_LEVEL2_STR = "2";

        /// <summary>
        /// Source of the apartment bus list that fills busApartment.
        /// </summary>
        private MyHomeType1 mhpApp = null;
        /// <summary>
        /// Holds the building bus list searched for level-2 buses; when it is null, level-2 buses
        /// keep their own data.
        /// </summary>
        private MyHomeType2 mhpMon = null;
        private Logger BFLog;
        /// <summary>
        /// The indexes of this array are the row and column indexes of matrixConn; each Create call
        /// rebuilds both.
        /// </summary>
        private Bus[] busApartment = null;
        private int[,] matrixConn = null;

        public GraphBus(MyHomeType1 mhpApp, MyHomeType2 mhpMon, Logger BFLog)
        {
            this.mhpApp = mhpApp;
            this.mhpMon = mhpMon;
            this.BFLog = BFLog;
        }
        public void Create()
        {
            try
            {
                // The order matters: the matrix is sized from the bus count, interface links need
                // the bus array to resolve ids, and settling needs the links seeded by the
                // interface scan.
                int length = countBus();
                initMatrix(length);
                scanBusInterfaces();
                examineMatrix();
                scanBusLevel2();
            }
            catch (Exception e)
            {
                // Any failure in these steps, including the BTException thrown by scanBusLevel2,
                // is logged and replaced by a single support-structures error.
                BFLog.LogException("[babelfishreader][GraphBus.Create]", e);
                throw new BTException((int)babelfishutil.BFExceptionsCode.SupportStructuresSettingError,
                  babelfishutil.RM.GetString("babelfishreader.core.parse.supportStructuresSettingError"));
            }
        }
        public List<calravia.common.babelfishreader.parse.Object> GetReachableObjects(int BusId)
        {
            try
            {
                //look for the bus
                int idxBus = -1;
                // Before Create has run, busApartment is null, so this loop throws and the caller
                // gets the general-error BTException.
                for (int i = 0; i < busApartment.Length; i++)
                {
                    // Convert.ToInt32 needs numeric BusId strings; a non-numeric id on a bus
                    // checked before the match throws and also ends as the general-error
                    // BTException.
                    if (Convert.ToInt32(busApartment[i].BusId) == BusId)
                    {
                        idxBus = i;
                        break;
                    }
                }
                if (idxBus < 0) return null;
                List<calravia.common.babelfishreader.parse.Object> reachObjectList = new List<calravia.common.babelfishreader.parse.Object>();

                //go through the row that describe the connection with other buses
                for (int i = 0; i < busApartment.Length; i++)
                {
                    // The diagonal is always connected, so the requested bus's own objects are
                    // returned along with those of every linked bus; null system, collection or
                    // object lists are skipped.
                    if ((matrixConn[idxBus, i] == CELL_CONNECTED) && busApartment[i].SystemList != null)
                    {
                        foreach (calravia.common.babelfishreader.parse.System system in busApartment[i].SystemList)
                        {
                            if(system.CollectionObjectsList != null)
                            {
                                foreach (CollectionObjects objectCollection in system.CollectionObjectsList)
                                {
                                    if(objectCollection.ObjectList != null)
                                    {
                                        reachObjectList.AddRange(objectCollection.ObjectList);
                                    }
                                }
                            }   
                        }
                    }
                }
                // Returns null rather than an empty list when the bus id is unknown or no object
                // is reachable.
                if (reachObjectList.Count <= 0) reachObjectList = null;
                return reachObjectList;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GraphBus.GetReachableObjects]", e);
                throw new BTException((int)babelfishutil.BFExceptionsCode.GeneralError,
                    babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }
        /// <summary>
        /// Returns the buses in the requested bus's matrix row, in array order; because the
        /// diagonal is connected, a found bus always appears in its own list.
        /// </summary>
        public List<Bus> GetLinkedBuses(int BusId)
        {
            try
            {
                //look for the bus
                int idxBus = -1;
                for (int i = 0; i < busApartment.Length; i++)
                {
                    if (Convert.ToInt32(busApartment[i].BusId) == BusId)
                    {
                        idxBus = i;
                        break;
                    }
                }
                if (idxBus < 0) return null;
                List<Bus> linkBusList = new List<Bus>();

                //go through the row that describe the connection with other buses
                for (int i = 0; i < busApartment.Length; i++)
                {
                    if (matrixConn[idxBus, i] == CELL_CONNECTED)
                        linkBusList.Add(busApartment[i]);
                }
                if (linkBusList.Count <= 0) linkBusList = null;
                return linkBusList;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GraphBus.GetLinkedBuses]", e);
                throw new BTException((int)babelfishutil.BFExceptionsCode.GeneralError,
                    babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        private int countBus()
        {
            int length = 0;
            // Starting from an empty array keeps the later loops and lookups working when the
            // apartment has no bus list; the matrix is then 0 by 0.
            busApartment = new Bus[0];

            if (mhpApp.ApartmentFunctions != null && mhpApp.ApartmentFunctions.BusList != null)
            {
                length = mhpApp.ApartmentFunctions.BusList.Count;
                busApartment = mhpApp.ApartmentFunctions.BusList.ToArray();
            }
            return length;
        }

        private void initMatrix(int length)
        {
            matrixConn = new int[length, length];
            for (int i = 0; i < length; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    matrixConn[i, j] = CELL_DISCONNECTED;
                }
            }
            for (int i = 0; i < length; i++)
            {
                // Each bus is connected to itself, which makes reachable-object lookups include
                // the bus's own objects.
                matrixConn[i, i] = CELL_CONNECTED;
            }
        }

        private void scanBusInterfaces()
        {

            for (int i = 0; i < busApartment.Length; i++)
            {
                // Only buses with an interface collection add links; each interface links its
                // BusIn and BusOut buses, which are resolved by id, so they need not be the bus
                // that owns the interface.
                if (busApartment[i].CollectionInterface != null)
                {
                    foreach (Interface tmpInterface in busApartment[i].CollectionInterface.InterfaceList)
                    {
                        setMatrixToExamine(i, tmpInterface.BusIn, tmpInterface.BusOut, tmpInterface);
                    }
                }
            }
        }

        private void examineMatrix()
        {
            bool examine = false;
            // Each pass settles every pending cell and lets verifyDisconnected add new pending
            // cells; the loop ends after a pass that finds none. Cells never go back to 0 or -1,
            // so there are at most length squared changes and the loop terminates.
            do
            {
                examine = false;
                for (int x = 0; x < matrixConn.GetLength(0); x++)
                {
                    for (int y = 0; y < matrixConn.GetLength(1); y++)
                    {
                        if (matrixConn[x, y] == CELL_CONNECTED_TO_EXAMINE)
                        {
                            examine = true;
                            matrixConn[x, y] = CELL_CONNECTED;
                            verifyDisconnected(x, y);
                        }
                    }
                }
            } while (examine);
        }

        private void traceMatrix(String msg, String lineSep)
        {
        }

        private void setMatrixToExamine(int currBus, String busIn, String busOut, Interface iface)
        {
            // Checking the owning bus first avoids a search; ids match case-insensitively, and a
            // null or unknown id is logged and the interface skipped.
            int indBusIn = sameBusId(currBus, busIn) ? currBus : findBusId(busIn);
            if (indBusIn < 0)
            {
                BFLog.Log("busIN not found {0}", busIn);
                return;
            }
            int indBusOut = sameBusId(currBus, busOut) ? currBus : findBusId(busOut);
            if (indBusOut < 0)
            {
                BFLog.Log("busOUT not found {0}", busOut);
                return;
            }
            // Both directions are marked, so links are undirected.
            matrixConn[indBusIn, indBusOut] = CELL_CONNECTED_TO_EXAMINE;
            matrixConn[indBusOut, indBusIn] = CELL_CONNECTED_TO_EXAMINE;
        }

        /// <summary>
        /// Extends row curCellRow with every bus that curCellCol links to, settled or pending, and
        /// marks the new cells pending so they are examined later. Example: with interfaces A-B and
        /// B-C, processing [A,B] finds [B,C] pending and marks [A,C] pending; settling [A,C] later
        /// leaves A linked to C.
        /// </summary>
        private void verifyDisconnected(int curCellRow, int curCellCol)
        {
            for (int i = 0; i < matrixConn.GetLength(1); i++)
            {
                if (matrixConn[curCellRow, i] == CELL_DISCONNECTED &&
                (
                   (matrixConn[curCellCol, i] == CELL_CONNECTED) ||
                   (matrixConn[curCellCol, i] == CELL_CONNECTED_TO_EXAMINE)
                ))
                {
                    matrixConn[curCellRow, i] = CELL_CONNECTED_TO_EXAMINE;
                }
            }
        }

        private bool sameBusId(int currBus, String busId)
        {
            // Case-insensitive through ToUpper; a null busId never matches.
            return ((busId == null) ? false : busId.ToUpper().Equals(busApartment[currBus].BusId.ToUpper()));
        }

        /// <summary>
        /// Returns the first matching index, or -1 when no bus matches.
        /// </summary>
        private int findBusId(String busId)
        {
            for (int i = 0; i < busApartment.Length; i++)
            {
                if (sameBusId(i, busId)) return i;
            }
            return -1;
        }

        private void scanBusLevel2()
        {
            try
            {
                for (int i = 0; i < busApartment.Length; i++)
                {
                    // Only buses whose Level equals the string "2" are completed from the building
                    // list.
                    if (BUS_LEVEL2_STR.Equals(busApartment[i].Level))
                    {
                        Bus busApart = busApartment[i];
                        Bus busLev2 = findLevel2BusById(busApart.BusId);
                        // A level-2 bus missing from the building list is logged and left as it
                        // is.
                        if (busLev2 == null)
                        {
                            BFLog.Log("{0} idbus not found on building", busApart.BusId);
                            continue;
                        }
                        // This runs after the matrix is settled, so links do not change, but
                        // GetReachableObjects now sees the systems copied from the building bus.
                        busApart.Type = busLev2.Type;
                        busApart.UserDescription = busLev2.UserDescription;
                        busApart.SystemList = busLev2.SystemList;
                        busApart.SetCollectionAux(busLev2.CollectionAux);
                        BFLog.Log("Found level2 bus {0}", busApart.BusId);
                    }
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GraphBus.scanBusLevel2]", e);
                throw new BTException((int)babelfishutil.BFExceptionsCode.SupportStructuresSettingError,
                    babelfishutil.RM.GetString("babelfishreader.core.parse.supportStructuresSettingError"));
            }
        }

        /// <summary>
        /// Returns null when mhpMon or its lists are missing or no bus matches; null entries are
        /// skipped, and unlike sameBusId the match is exact and case-sensitive.
        /// </summary>
        private Bus findLevel2BusById(String idBus)
        {
            if (mhpMon == null) return null;
            if (mhpMon.BuildingFunctions == null) return null;
            if (mhpMon.BuildingFunctions.BusList == null) return null;
            List<Bus> lstBuses = mhpMon.BuildingFunctions.BusList;
            int count = lstBuses.Count;
            for (int i = 0; i < count; i++)
            {
                Bus bus = lstBuses[i];
                if (bus == null) continue;
                if (idBus.Equals(bus.BusId)) return bus;
            }
            return null;
        }
    }
}
