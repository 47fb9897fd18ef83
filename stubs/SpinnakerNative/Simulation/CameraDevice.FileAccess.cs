// Stand-in for a camera's file access: files in the device (user sets, an inference network) that
// a client opens, reads or writes through the access buffer and closes, with the GenICam file
// access nodes.
using System;
using System.Collections.Generic;
using Spinnaker.GenApi;

namespace Spinnaker.Simulation
{
    public sealed partial class CameraDevice
    {
        /// <summary>The files in the device, by FileSelector symbolic.</summary>
        private readonly Dictionary<string, List<byte>> m_files = new Dictionary<string, List<byte>>();
        private string m_openFile;

        private void AddFileAccessNodes(NodeMapRecord map)
        {
            const string files = "FileAccessControl";
            string[] names = { "UserSet1", "UserSet2", "InferenceNetwork" };
            foreach (string name in names)
                m_files[name] = new List<byte>();
            NodeRecord selector = map.Enum(files, "FileSelector", names);
            NodeRecord operation = map.Enum(files, "FileOperationSelector", new[] { "Open", "Close", "Read", "Write", "Delete" });
            NodeRecord openMode = map.Enum(files, "FileOpenMode", new[] { "Read", "Write", "ReadWrite" });
            NodeRecord buffer = map.Register(files, "FileAccessBuffer", 1024, 0x50000);
            NodeRecord offset = map.Integer(files, "FileAccessOffset", 0, 0, int.MaxValue);
            NodeRecord length = map.Integer(files, "FileAccessLength", 1024, 1, 1024);
            NodeRecord status = map.Enum(files, "FileOperationStatus", new[] { "Success", "Failure" });
            NodeRecord result = map.Integer(files, "FileOperationResult", 0);
            NodeRecord size = map.Integer(files, "FileSize", 0);
            status.Access = result.Access = size.Access = NodeAccess.RO;
            size.Compute = () => (long)m_files[selector.CurrentEntry.Symbolic].Count;
            map.Command(files, "FileOperationExecute", _ =>
            {
                string file = selector.CurrentEntry.Symbolic, op = operation.CurrentEntry.Symbolic;
                List<byte> data = m_files[file];
                long done = 0;
                bool ok = true;
                switch (op)
                {
                    case "Open":
                        // Opening never fails here and the open mode is not kept: Write mode only
                        // empties the file, and a file opened for Read can still be written later.
                        // A real device refuses writes to a file it has open read-only.
                        m_openFile = file;
                        offset.Set(0L);
                        if (openMode.CurrentEntry.Symbolic == "Write")
                            data.Clear();
                        break;
                    case "Close":
                        ok = m_openFile == file;
                        m_openFile = null;
                        break;
                    case "Delete":
                        data.Clear();
                        break;
                    default:
                        // Read and write move the offset on by the bytes they transfer.
                        ok = m_openFile == file;
                        int at = (int)(long)offset.Value, count = (int)(long)length.Value;
                        if (ok && op == "Read")
                        {
                            done = Math.Max(0, Math.Min(count, data.Count - at));
                            var bytes = new byte[buffer.Length];
                            data.CopyTo(Math.Min(at, data.Count), bytes, 0, (int)done);
                            buffer.Set(bytes);
                        }
                        else if (ok)
                        {
                            var bytes = (byte[])buffer.Value;
                            while (data.Count < at + count)
                                data.Add(0);
                            for (int i = 0; i < count; i++)
                                data[at + i] = bytes[i];
                            done = count;
                        }
                        offset.Set(at + done);
                        break;
                }
                result.Set(done);
                status.Set(ok ? 0L : 1L);
            });
        }
    }
}
