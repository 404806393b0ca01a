/*
 * Runs the sync client against a local HTTP sync server that is started once per test class over a
 * temporary folder of known table and binary entries. The fixture writes the data, picks a free
 * loopback port, starts the server and deletes the folder when disposed. Each test gets a fresh
 * SyncManager on the fixture's base address. The tests check the counts from Check, the order and
 * contents streamed by Tables, and the paging and body writing of Binaries against the numbers the
 * fixture's data gives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Sync.JSONSync;
using Xunit;

namespace DalbeNex.Tests.Sync
{
    /// <summary>
    /// Starts the server stand-in on a free port of 127.0.0.1 over a small data folder: three
    /// table entries (the third deletes the first) and three binaries (the third deletes the first).
    /// </summary>
    public class SyncServerFixture : IDisposable
    {
        public readonly Uri BaseUri;
        public readonly byte[] A = { 1, 2, 3, 4, 5 };
        /// <summary>
        /// The cast to byte wraps, giving 0 through 255 then 0 through 43; 300 bytes, so A and B
        /// together make 305.
        /// </summary>
        public readonly byte[] B = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "syncserver-" + Guid.NewGuid().ToString("N"));
        private readonly Stubs.SyncServer.Server server;

        public SyncServerFixture()
        {
            Directory.CreateDirectory(Path.Combine(folder, "binaries"));
            // The tests read these entries with sequence ids 1, 2 and 3 in file order; the third,
            // a delete of product 7, carries no data.
            File.WriteAllText(Path.Combine(folder, "tables.json"),
                "[{\"Type\":\"Product\",\"Data\":{\"ID\":\"7\",\"Name\":\"Pump\",\"ExhibitorID\":\"3\",\"New\":true}}," +
                "{\"Type\":\"Exhibitor\",\"Data\":{\"ID\":\"3\",\"Name\":\"Acme\"}}," +
                "{\"Type\":\"Product\",\"Key\":\"7\",\"IsDeleted\":true}]");
            File.WriteAllText(Path.Combine(folder, "binaries.json"),
                "[{\"ID\":\"a\",\"File\":\"a.bin\"},{\"ID\":\"b\",\"File\":\"b.bin\"},{\"ID\":\"a\",\"IsDeleted\":true}]");
            File.WriteAllBytes(Path.Combine(folder, "binaries", "a.bin"), A);
            File.WriteAllBytes(Path.Combine(folder, "binaries", "b.bin"), B);

            // Binding to port 0 lets the OS pick a free port; the listener is stopped again so the
            // server can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new Stubs.SyncServer.Server(port, folder);
            server.Start();
            BaseUri = new Uri($"http://127.0.0.1:{port}/");
        }

        public void Dispose()
        {
            server.Dispose();
            // The recursive delete also removes the binaries subfolder and its files.
            Directory.Delete(folder, true);
        }
    }

    public class SyncClientTests : IClassFixture<SyncServerFixture>
    {
        private readonly SyncServerFixture server;
        private readonly SyncManager sync;

        public SyncClientTests(SyncServerFixture server)
        {
            this.server = server;
            sync = new SyncManager(server.BaseUri);
        }

        [Fact]
        public async Task CheckCountsWhatIsNewerThanTheSequenceIds()
        {
            // With both sequence ids at -1 everything counts: 3 table entries, 3 binaries, and 5 +
            // 300 = 305 bytes, with the deleted binary adding none.
            var all = await sync.Check("area", "en", 1, -1, -1);
            Assert.Equal(new[] { 3, 3, 305 }, new[] { all.TableCount, all.BinaryCount, all.BinarySize });
            Assert.True(all.TableSize > 0);

            // From sequence id 2 only the third entries are newer, and both are deletes, so the
            // counts are one each and the sizes zero.
            var rest = await sync.Check("area", "en", 1, 2, 2);
            Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { rest.TableCount, rest.TableSize, rest.BinaryCount, rest.BinarySize });
        }

        [Fact]
        public async Task TablesStreamsEveryNewerEntryInOrderAndDeletesArriveAsDeleted()
        {
            var entries = new List<JSONSyncEntry>();
            var totals = new HashSet<(int, int)>();
            await sync.Tables("area", "en", 1, -1, (e, count, size) => { entries.Add(e); totals.Add((count, size)); }, CancellationToken.None);

            Assert.Equal(new[] { 1, 2, 3 }, entries.Select(e => e.SequenceID));
            // Every callback carries the same totals, so the set holds one pair: three entries and
            // the summed JSON length, to which the delete adds nothing.
            Assert.Equal((3, entries.Sum(e => e.JSON.Length)), totals.Single());
            var product = entries[0].GetElement<Product>();
            Assert.Equal("Pump", product.Name);
            Assert.True(product.New);
            Assert.Equal("Acme", entries[1].GetElement<Exhibitor>().Name);
            Assert.True(entries[2].IsDeleted);
            // A deleted entry keeps its type and key, but its JSON is empty.
            Assert.Equal(("Product", "7", ""), (entries[2].Type, entries[2].Key, entries[2].JSON));
            Assert.False(entries[0].IsDeleted);

            var newer = new List<JSONSyncEntry>();
            await sync.Tables("area", "en", 1, 2, (e, count, size) => newer.Add(e), CancellationToken.None);
            Assert.Equal(3, newer.Single().SequenceID);
        }

        [Fact]
        public async Task BinariesPageThroughAndWriteEachBody()
        {
            var received = new List<JSONSyncBinary>();
            var counts = new HashSet<int>();
            var written = new Dictionary<string, MemoryStream>();
            // Pages of two: the third binary comes only with the second request.
            await sync.Binaries("area", 1, -1, 2, (b, count, size) => { received.Add(b); counts.Add(count); },
                b => written[b.ID] = new MemoryStream(), CancellationToken.None);

            Assert.Equal(new[] { ("a", 1, false), ("b", 2, false), ("a", 3, true) }, received.Select(b => (b.ID, b.SequenceID, b.IsDeleted)));
            Assert.Equal(3, counts.Single());
            Assert.Equal(server.A, written["a"].ToArray());
            Assert.Equal(server.B, written["b"].ToArray());
            // Only a and b open a stream; the deleted a reaches the entry callback without one,
            // and a body is never kept on Data.
            Assert.Equal(2, written.Count);
            Assert.All(received, b => Assert.Null(b.Data));
        }
    }
}
