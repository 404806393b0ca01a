/*
 * Downloads sync data from a server over HTTP and hands each item to a caller-supplied delegate as
 * soon as it is read. Check fetches pending counts as one JSON object. The Tables overloads stream
 * a JSON document whose objects become JSONSyncEntry values. The Binaries overloads read a framed
 * stream in which each item is a fixed-size length prefix, then a block of Name: value header
 * lines, then the raw bytes. Totals taken from the X-Count and X-Size response headers are passed
 * unchanged to every callback, and each request uses its own HttpClient with the Timeout given at
 * construction.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalbeNex.Mobile.Sync.JSONSync;
using System.Net.Http.Headers;

namespace DalbeNex.Mobile.Sync.JSONSync
{
	public class SyncManager
	{
		public Uri BaseUri { get; private set; }

		public TimeSpan Timeout { get; private set; }

        /// <summary>
        /// Used by the one-argument constructor: 90 seconds, parsed from hours:minutes:seconds
        /// text.
        /// </summary>
        static TimeSpan S_defaultRequestTimeout = TimeSpan.Parse("00:01:30");

        public SyncManager(Uri baseUri)
			: this(baseUri, S_defaultRequestTimeout)
		{
		}

		public SyncManager(Uri baseUri, TimeSpan timeout)
		{
			BaseUri = baseUri;
			Timeout = timeout;
		}

		// counting items to update
		public async Task<SyncCheckResult> Check(string area, string language, int dataVersion, int tableSeqID, int binarySeqID)
		{
            using (var client = new HttpClient())
            {
                client.Timeout = Timeout;
                // The leading slash drops any path in BaseUri, and area and language are written
                // into the query as given. GetStringAsync throws on a non-success status.
                var uri = new Uri(BaseUri, $"/check?area={area}&language={language}&dataversion={dataVersion}&tableseqid={tableSeqID}&binaryseqid={binarySeqID}");
                var result = await client.GetStringAsync(uri);
                return JsonConvert.DeserializeObject<SyncCheckResult>(result);
            }
		}

		// list of items to update

		public async Task Tables(string area, string language, int dataVersion, int sequenceID, TableEntityDelegate callback, CancellationToken cancellationToken)
		{
            // Asks for table entries of this area, language and data version that come after the
            // given table sequence ID, then uses the same streaming reader as the ID overloads.
            Uri uri = new Uri(BaseUri, $"/tables?area={area}&language={language}&dataversion={dataVersion}&tableseqid={sequenceID}");
            await Tables(uri, callback, cancellationToken);
		}

        public async Task Tables(int id, TableEntityDelegate callback, CancellationToken cancellationToken)
        {
            await Tables(new[] { id }, callback, cancellationToken);
        }

        public async Task Tables(IEnumerable<int> ids, TableEntityDelegate callback, CancellationToken cancellationToken)
        {
            // IDs are joined with commas: ids 3, 7 and 12 give /tables?id=3,7,12.
            Uri uri = new Uri(BaseUri, "/tables?id=" + string.Join(",", ids));
            await Tables(uri, callback, cancellationToken);
        }

        private async Task Tables(Uri url, TableEntityDelegate callback, CancellationToken cancellationToken)
		{
            using (var handler = new HttpClientHandler())
            {
                // Only table downloads turn on gzip and deflate decompression, so the JSON reader
                // always sees the unpacked body.
                handler.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;
                using (var client = new HttpClient(handler))
                {
                    client.Timeout = Timeout;

                    // ResponseHeadersRead returns once the headers arrive, so the body is parsed
                    // while it downloads instead of being buffered whole first.
                    using (var msg = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        using (var srcStream = await msg.Content.ReadAsStreamAsync())
                        {
                            // Both totals must be present and numeric: a missing header makes
                            // GetValues throw, and a non-numeric value makes int.Parse throw,
                            // before any entry is read.
                            int totalCount = int.Parse(msg.Headers.GetValues("X-Count").FirstOrDefault());
                            int totalSize = int.Parse(msg.Headers.GetValues("X-Size").FirstOrDefault());
                            Tables(srcStream, totalCount, totalSize, callback, cancellationToken);
                        }
                    }
                }
            };
		}

		// read from stream
		public static void Tables(Stream stream, int count, int size, TableEntityDelegate callback, CancellationToken cancellationToken)
		{
			using (TextReader reader = new StreamReader(stream))
			{
				using (JsonTextReader jsonStream = new JsonTextReader(reader))
				{
					JsonSerializer serializer = new JsonSerializer();

					// Cancellation is checked before each token, so a stop request ends the loop
					// between entries.
					while (!cancellationToken.IsCancellationRequested && jsonStream.Read())
					{
						// Deserialize consumes a whole object, nested objects included, so only
						// the outermost objects reached, such as the elements of a top-level
						// array, become entries; other tokens are skipped.
						if (jsonStream.TokenType == JsonToken.StartObject)
						{
							JSONSyncEntry entity = (JSONSyncEntry)serializer.Deserialize(jsonStream, typeof(JSONSyncEntry));
							callback(entity, count, size);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each call receives the same count and size; the HTTP overloads take them from the
		/// response headers.
		/// </summary>
		public delegate void TableEntityDelegate(JSONSyncEntry entity, int count, int size);

        /// <summary>
        /// Pages through binaries up to batchCount at a time, each new request starting after the
        /// SequenceID of the last binary received. Totals and the per-page count come from the
        /// first response only and are reused for later pages. With X-Count 250 and X-RequestCount
        /// 100, pages of 100, 100 and 50 are read, and the method returns when the running count
        /// reaches 250.
        /// </summary>
        public async Task Binaries(string area, int dataVersion, int sequenceID, int batchCount, BinaryDelegate callback, GetBinaryStreamDelegate getStream, CancellationToken cancellationToken)
		{
            // request stream
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.Timeout = Timeout;
                    var buffer = new byte[8192];
                    int totalCount = 0, totalSize = 0, requestCount = 0;
                    JSONSyncBinary binary = null;

                    int lastSeqID = sequenceID;
                    int count = 0;
                    for (; ; )
                    {
                        Uri uri = new Uri(BaseUri, $"/binaries?area={area}&dataversion={dataVersion}&binaryseqid={lastSeqID}&take={batchCount}");
                        client.DefaultRequestHeaders.TransferEncodingChunked = false;
                        using (var msg = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                        {
                            using (var srcStream = await msg.Content.ReadAsStreamAsync())
                            {
                                // True on the first page, since lastSeqID starts equal to
                                // sequenceID.
                                if (sequenceID == lastSeqID)
                                {
                                    totalCount = int.Parse(msg.Headers.GetValues("X-Count").FirstOrDefault());
                                    totalSize = int.Parse(msg.Headers.GetValues("X-Size").FirstOrDefault());
                                    requestCount = int.Parse(msg.Headers.GetValues("X-RequestCount").FirstOrDefault());
                                    int requestSize = int.Parse(msg.Headers.GetValues("X-RequestSize").FirstOrDefault());
                                }
                                
                                // Reads requestCount items from this page. If the body holds
                                // fewer, Binary returns null and the whole download ends.
                                for (int i = 0; i < requestCount; i++)
                                {
                                    // receive header
                                    binary = await Binary(srcStream, buffer, totalCount, totalSize, callback, getStream, cancellationToken);
                                    // count rises only after a binary was read, so reaching
                                    // totalCount ends the download without sending another
                                    // request.
                                    if (binary == null || ++count >= totalCount || cancellationToken.IsCancellationRequested)
                                        return;
                                }

                                // binary can only be null here when requestCount is 0, because a
                                // null inside the loop has already returned; this ends the paging.
                                if (binary == null)
                                    break;

                                // The next page asks for binaries after this sequence ID, so the
                                // last item of a page decides where paging resumes.
                                lastSeqID = binary.SequenceID;
                            }
                        }
                    }
                }
            }
		}

        public async Task Binaries(int id, BinaryDelegate callback, GetBinaryStreamDelegate getStream, CancellationToken cancellationToken)
        {
            await Binaries(new[] { id }, callback, getStream, cancellationToken);
        }

        /// <summary>
        /// Fetches all listed IDs in one request. There is no X-RequestCount here, so reading goes
        /// on until the body runs out.
        /// </summary>
        public async Task Binaries(IEnumerable<int> ids, BinaryDelegate callback, GetBinaryStreamDelegate getStream, CancellationToken cancellationToken)
        {
            // request stream
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.Timeout = Timeout;
                    int totalCount = 0, totalSize = 0;

                    Uri uri = new Uri(BaseUri, "/binaries?id=" + string.Join(",", ids));

                    using (var msg = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        using (var srcStream = await msg.Content.ReadAsStreamAsync())
                        {
                            totalCount = int.Parse(msg.Headers.GetValues("X-Count").FirstOrDefault());
                            totalSize = int.Parse(msg.Headers.GetValues("X-Size").FirstOrDefault());
                                
                            // Every binary in the response is read and reported until the stream
                            // ends or cancellation is requested.
                            await Binaries(srcStream, totalCount, totalSize, callback, getStream, cancellationToken);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The buffer is allocated once and reused for every item; the loop ends when no further
        /// header can be read.
        /// </summary>
        public static async Task Binaries(Stream srcStream, int totalCount, int totalSize, BinaryDelegate callback, GetBinaryStreamDelegate getStream, CancellationToken cancellationToken)
		{
			var buffer = new byte[8192];

            // read binaries required from server
            while (!cancellationToken.IsCancellationRequested)
            {
                if (await Binary(srcStream, buffer, totalCount, totalSize, callback, getStream, cancellationToken) == null)
                    break;
            }
		}

        /// <summary>
        /// Reads one framed item: its header, then its body unless it is marked deleted, then
        /// passes it to the callback and returns it. Null means the data ended before a new header.
        /// With getStream the body is copied in chunks into the returned stream, which this method
        /// disposes; without it the whole body is loaded into Data.
        /// </summary>
        private static async Task<JSONSyncBinary> Binary(Stream srcStream, byte[] buffer, int totalCount, int totalSize, BinaryDelegate callback, GetBinaryStreamDelegate getStream, CancellationToken cancellationToken)
        {
            IDictionary<string, string> header = null;
            {
                // receive header
                header = await ReadHeader(srcStream);
                // An empty header block counts as end of data, just like a closed stream.
                if (header == null || header.Count == 0)
                    return null;
            }
            
            var binary = new JSONSyncBinary();
            // All seven header names must be present, or the dictionary indexer throws
            // KeyNotFoundException. DateTime.Parse reads LastModified using the current culture.
            binary.Type = header["Type"];
            binary.ID = header["ID"];
            binary.SequenceID = int.Parse(header["SequenceID"]);
            binary.LastModified = DateTime.Parse(header["LastModified"]);
            binary.ContentLength = int.Parse(header["Content-Length"]);
            binary.ContentType = header["Content-Type"];
            binary.IsDeleted = bool.Parse(header["IsDeleted"]);
            
            // A deleted item carries no body, so the next header follows at once; the callback
            // still receives the item.
            if (!binary.IsDeleted)
            {
                if (binary.ContentLength < 0)
                    throw new InvalidOperationException("Header not as excepted");

                if (getStream != null)
                {
                    // stream data into target stream
                    using (var destStream = getStream(binary))
                    {
                        int pos = 0;
                        while (!cancellationToken.IsCancellationRequested)
                        {
                            // Caps each read at the buffer size and at the bytes still owed. For
                            // ContentLength 20000 the reads ask for 8192, 8192 and 3616, then 0
                            // ends the loop.
                            int bytesLeft = Math.Min(buffer.Length, binary.ContentLength - pos);
                            if (bytesLeft == 0)
                            {
                                break;
                            }

                            int len = await srcStream.ReadAsync(buffer, 0, bytesLeft, cancellationToken);
                            // The stream closed before the announced length was reached.
                            if (len == 0)
                            {
                                throw new WebException("Stream is broken");
                            }

                            // A null destination still drains the body, which keeps the source
                            // stream positioned at the next header.
                            if (destStream != null)
                            {
                                await destStream.WriteAsync(buffer, 0, len, cancellationToken);
                            }

                            pos += len;
                        }
                    }
                }
                else
                {
					// read in full once
					binary.Data = await ReadBlock(srcStream, binary.ContentLength, cancellationToken);
                }
            }

            // Runs for deleted and non-deleted items alike, after the body has been written or
            // loaded.
            callback(binary, totalCount, totalSize);

            return binary;
        }

        /// <summary>
        /// Reads a fixed 22-byte prefix, decoded as UTF-8, whose text before the colon must be
        /// HeaderLength and whose text after it is the byte length of the header block. Returns
        /// null only when the stream ends before the prefix starts.
        /// </summary>
        private static async Task<IDictionary<string, string>> ReadHeader(Stream stream)
        {
            var header = new Dictionary<string, string>();
            int headerLength = 22;
            byte[] headerBytes = new byte[headerLength];
            if (!await ReadBytes(stream, headerLength, headerBytes))
            {
                // no more data
                return null;
            }

            var headerLengthLine = Encoding.UTF8.GetString(headerBytes, 0, headerLength).Split(new[] { ':' });
            if (headerLengthLine[0] != "HeaderLength")
                throw new InvalidOperationException("Header not as excepted");

            var len = int.Parse(headerLengthLine[1]);
            if (len < 0)
                throw new InvalidOperationException("Header not as excepted");

            // Read without a cancellation token, so once the prefix has arrived the header block
            // is always read whole, or a WebException is thrown.
            var buffer = await ReadBlock(stream, len, CancellationToken.None);
			var lines = Encoding.UTF8.GetString(buffer, 0, len)
                .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                // Splits at the first colon only, so a value may itself hold colons, as a time in
                // LastModified would. A line with no colon makes expressions[1] throw, and a
                // repeated name keeps its last value.
                var expressions = line.Split(":".ToCharArray(), 2);
                header[expressions[0]] = expressions[1].Trim();
            }

            return header;
        }

		/// <summary>
		/// Collects exactly length bytes into a new array and throws WebException if the stream
		/// ends early. A length of 0 returns an empty array without reading.
		/// </summary>
		private static async Task<byte[]> ReadBlock(Stream stream, int length, CancellationToken cancellationToken)
		{
			using (var block = new MemoryStream())
			{
				// The chunk is no larger than needed, so a small block allocates only its own
				// size.
				var chunk = new byte[Math.Min(length, 8192)];
				while (block.Length < length && !cancellationToken.IsCancellationRequested)
				{
					int cnt = await stream.ReadAsync(chunk, 0, (int)Math.Min(chunk.Length, length - block.Length), cancellationToken);
					if (cnt == 0)
						throw new WebException("Stream is broken");
					block.Write(chunk, 0, cnt);
				}
				return block.ToArray();
			}
		}

		/// <summary>
		/// Fills the buffer with exactly bytesToReceive bytes. Returns false if the stream is
		/// already at its end before the first byte, which callers treat as no more items, but
		/// throws if it ends part-way.
		/// </summary>
		private static async Task<bool> ReadBytes(Stream stream, int bytesToReceive, byte[] buffer)
		{
			int receivedBytes = 0;
			while (receivedBytes < bytesToReceive)
			{
				int cnt = await stream.ReadAsync(buffer, receivedBytes, bytesToReceive - receivedBytes);
				if (cnt == 0 && receivedBytes > 0)
				{
					throw new WebException("Stream is broken");
				}
				if (cnt == 0)
				{
					return false;
				}
				receivedBytes += cnt;
			}
			return true;
		}

		/// <summary>
		/// Called once per binary, deleted ones included, with the totals passed into the read.
		/// </summary>
		public delegate void BinaryDelegate(JSONSyncBinary binary, int count, int size);
        /// <summary>
        /// Supplies the destination for a binary's body before the body is read. The returned
        /// stream is disposed after the copy, and it may be null to discard the bytes.
        /// </summary>
        public delegate Stream GetBinaryStreamDelegate(JSONSyncBinary binary);
    }
}
