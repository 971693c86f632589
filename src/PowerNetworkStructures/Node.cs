/*
 * Holds one power network node (position, two distances, link lists, consumer ids and three extra
 * ids) and writes it to or reads it from a binary stream. Export writes the scalar fields first,
 * then each list as a count followed by its entries, storing linked nodes only by their id. Import
 * reads the same order back. It leaves linked nodes as id lists in connIdsForLoad and
 * lineIdsForLoad rather than references, so the reference lists stay to be rebuilt from those ids
 * once every node is read.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace PowerNetworkStructures
{
    public class Node
    {
        // var
        public int id;
        public float x, y, z;
        public float connDistance2, coverRadius2;
        /// <summary>
        /// Saved only as each linked node's id, so ids are what tie nodes together in a saved
        /// stream.
        /// </summary>
        public List<Node> conns;
        public List<Node> lines;
        /// <summary>
        /// Filled only by Import, holding the saved ids of conns in their original order, while
        /// conns itself is not touched by loading.
        /// </summary>
        public List<int> connIdsForLoad;
        public List<int> lineIdsForLoad;
        public List<int> consumers;

        public int genId, accId, excId;
        public bool flag;

        // func
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Free()
        {
            // Empties only the runtime link and consumer lists; the id lists filled by Import keep
            // their contents.
            conns.Clear();
            lines.Clear();
            consumers.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Export(BinaryWriter w)
        {
            w.Write(id);
            w.Write(x);
            w.Write(y);
            w.Write(z);
            w.Write(connDistance2);
            w.Write(coverRadius2);
            w.Write(genId);
            w.Write(accId);
            w.Write(excId);

            // Each list is written as its count and then its entries, and Import must read them in
            // this exact order: conns, lines, consumers.
            w.Write(conns.Count);
            for (int i = 0; i < conns.Count; i++) w.Write(conns[i].id);

            w.Write(lines.Count);
            for (int i = 0; i < lines.Count; i++) w.Write(lines[i].id);

            w.Write(consumers.Count);
            for (int i = 0; i < consumers.Count; i++) w.Write(consumers[i]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(BinaryReader r)
        {
            // Cleared first so a node imported again does not keep ids from an earlier load; every
            // list must already be non-null.
            connIdsForLoad.Clear();
            lineIdsForLoad.Clear();
            consumers.Clear();

            id = r.ReadInt32();
            x = r.ReadSingle();
            y = r.ReadSingle();
            z = r.ReadSingle();
            connDistance2 = r.ReadSingle();
            coverRadius2 = r.ReadSingle();
            genId = r.ReadInt32();
            accId = r.ReadInt32();
            excId = r.ReadInt32();

            int connCount = r.ReadInt32();
            for (int i = 0; i < connCount; i++) connIdsForLoad.Add(r.ReadInt32());

            int lineCount = r.ReadInt32();
            for (int i = 0; i < lineCount; i++) lineIdsForLoad.Add(r.ReadInt32());

            int consCount = r.ReadInt32();
            for (int i = 0; i < consCount; i++) consumers.Add(r.ReadInt32());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return "[" + x + "," + y + "," + z + "] [" + conns.Count + "," + lines.Count + "]";
        }
    }
}
