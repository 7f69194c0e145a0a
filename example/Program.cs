/*
 * Runs the recording workers against the in-memory server, one recording per command-line
 * argument. The server goes into ServerProvider first, because Drop reads it from there. Every
 * recording is then linked to the department and listed. After that, the first recording gets a
 * comment, all recordings are copied into files while progress is printed, and finally they are
 * cut from the department and dropped on the unit, printing where each one ends up.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Recording.Action.EventArgs;
using PELDEBEX.Client.Recording.ListPanel;
using PELDEBEX.Library.BaseTreeList;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Recording;
using PELDEBEX.Stubs;

// Plays the recording list's part on the stand-in server.
static class Program
{
    static void Main(string[] args)
    {
        var server = new RecordingServer();
        ServerProvider.Server = server;
        var department = new EntityBase { EntityType = EntityType.DEPARTMENT, Id = 1 };
        var unit = new EntityBase { EntityType = EntityType.UNIT, Id = 2, Name = "North" };
        ItemRelation Relation(EntityBase entity, int id) => new ItemRelation(entity.EntityType, entity.Id, ItemType.RECORDING, id, ItemDirection.NONE);
        var treeList = new ctrlBaseTreeList<NewRecordingEventArgs>();
        var items = new NewRecordingEventArgs[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            var recording = new RecordingShort { Id = i, Name = args[i] };
            // Content sizes grow by 10000 bytes per argument, so the first file reports progress
            // at 4096, 8192 and 10000 bytes.
            server.Add(recording, new byte[10000 * (i + 1)]);
            server.Link(Relation(department, i));
            items[i] = new NewRecordingEventArgs { Recording = recording };
            treeList.AddItem(args[i], items[i]);
        }

        // Needs at least one argument, as items[0] is read here.
        Console.WriteLine("Comment: " + new CommentWorker(treeList).Comment(items[0], "Checked").Recording.Comment);

        var copier = new CopyWorker(treeList, department);
        copier.WorkerProgress += (sender, e) => Console.WriteLine("{0}: {1} of {2} bytes", e.Message, e.BytesTransferred, e.BytesTotal);
        foreach (string file in (string[])copier.Copy(items).GetData(DataFormats.FileDrop))
            Console.WriteLine("{0}: {1} bytes", file, new FileInfo(file).Length);

        // Each recording moves only if the question shown for it is answered Yes; it then loses
        // its department link and its list node.
        new MoveWorker(treeList).Drop(new CutWorker(treeList, department).Copy(items), unit);
        foreach (NewRecordingEventArgs item in items)
            Console.WriteLine("{0}: in department {1}, in unit {2}", item.Recording.Name, server.Exists(Relation(department, item.ItemId)), server.Exists(Relation(unit, item.ItemId)));
        Console.WriteLine("{0} recordings remain in the list", treeList.Nodes.Count);
    }
}
