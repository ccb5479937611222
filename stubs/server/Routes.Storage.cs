// Stand-in for Google Cloud Storage's JSON API (as the Google.Cloud.Storage.V1 client calls it with its
// BaseUri set to http://127.0.0.1:{port}/storage/v1/) and for the OAuth token endpoint that the
// service-account key's token_uri names. Objects are kept in memory by bucket and name.
//   POST   upload/storage/v1/b/{bucket}/o?uploadType=resumable
//   PUT    upload/storage/v1/b/{bucket}/o?uploadType=resumable&upload_id=...   (Content-Range chunks, 308 until the last)
//   GET    storage/v1/b/{bucket}/o/{name}?alt=media   the bytes (Range supported)
//   DELETE storage/v1/b/{bucket}/o/{name}
//   POST   token                                     {"access_token","expires_in","token_type"}
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public partial class Server
    {
        public class StoredObject
        {
            public string Bucket, Name, ContentType;
            public byte[] Data;
            public long Generation;
            public DateTime Created;
        }

        class UploadSession { public string Bucket, Name, ContentType; public MemoryStream Data = new MemoryStream(); }

        readonly object gcsSync = new object();
        /// <summary>Stored objects by "bucket/name".</summary>
        public readonly Dictionary<string, StoredObject> Objects = new Dictionary<string, StoredObject>();
        readonly Dictionary<string, UploadSession> sessions = new Dictionary<string, UploadSession>();

        void Register_Storage()
        {
            // Hands out a new token for any request without checking the signed assertion that a
            // real OAuth token endpoint verifies.
            MapRoot("POST", "token", r => new JObject
            {
                ["access_token"] = "standin-" + Guid.NewGuid().ToString("N"), ["expires_in"] = 3600, ["token_type"] = "Bearer"
            });
            MapRoot("POST", "upload/storage/v1/b/*", r => Gcs(r, StartUpload));
            MapRoot("PUT", "upload/storage/v1/b/*", r => Gcs(r, UploadChunk));
            MapRoot("GET", "storage/v1/b/*", r => Gcs(r, Download));
            MapRoot("DELETE", "storage/v1/b/*", r => Gcs(r, (q, b, n) =>
            {
                if (!Objects.Remove(b + "/" + n)) return NoObject(b, n);
                return new Resp { Status = 204 };
            }));
        }

        /// <summary>Splits the tail "{bucket}/o/{name}" (name URL-encoded) and runs f under the storage lock.</summary>
        object Gcs(Req r, Func<Req, string, string, object> f)
        {
            string tail = r.Tail ?? "";
            int i = tail.IndexOf('/');
            string bucket = Uri.UnescapeDataString(i < 0 ? tail : tail.Substring(0, i)), rest = i < 0 ? "" : tail.Substring(i + 1);
            string name = rest.StartsWith("o/") ? Uri.UnescapeDataString(rest.Substring(2)) : null;
            lock (gcsSync) return f(r, bucket, name);
        }

        static Resp NoObject(string bucket, string name) => Json(new JObject
        {
            ["error"] = new JObject
            {
                ["code"] = 404, ["message"] = "No such object: " + bucket + "/" + name,
                ["errors"] = new JArray(new JObject { ["domain"] = "global", ["reason"] = "notFound", ["message"] = "No such object: " + bucket + "/" + name })
            }
        }, 404);

        object StartUpload(Req r, string bucket, string _)
        {
            // Only resumable uploads are accepted. GCS also takes uploadType=media and multipart
            // uploads, which get a 400 here.
            if (r.Q("uploadType") != "resumable") return Error(400, "Only resumable uploads");
            var meta = r.Body;
            string id = Guid.NewGuid().ToString("N");
            sessions[id] = new UploadSession
            {
                Bucket = bucket, Name = S(meta, "name") != "" ? S(meta, "name") : r.Q("name"),
                ContentType = S(meta, "contentType") != "" ? S(meta, "contentType") : r.Header("X-Upload-Content-Type") ?? "application/octet-stream"
            };
            var resp = new Resp();
            resp.Headers["Location"] = BaseUrl + "upload/storage/v1/b/" + Uri.EscapeDataString(bucket) + "/o?uploadType=resumable&upload_id=" + id;
            return resp;
        }

        object UploadChunk(Req r, string bucket, string _)
        {
            if (r.Q("upload_id") == null || !sessions.TryGetValue(r.Q("upload_id"), out var s)) return Error(404, "No such upload session");
            string range = r.Header("Content-Range");
            long total = -1;
            if (range != null)
            {
                var m = Regex.Match(range, @"bytes\s+(?:(\d+)-(\d+)|\*)/(\d+|\*)");
                if (!m.Success) return Error(400, "Bad Content-Range: " + range);
                if (m.Groups[3].Value != "*") total = long.Parse(m.Groups[3].Value);
                if (m.Groups[1].Success)
                {
                    long start = long.Parse(m.Groups[1].Value);
                    if (start > s.Data.Length) return Error(400, "Chunk starts past the received bytes");
                    s.Data.SetLength(start);
                    s.Data.Position = start;
                    s.Data.Write(r.Bytes, 0, r.Bytes.Length);
                }
            }
            else { s.Data.SetLength(0); s.Data.Write(r.Bytes, 0, r.Bytes.Length); total = s.Data.Length; }
            if (total >= 0 && s.Data.Length >= total)
            {
                sessions.Remove(r.Q("upload_id"));
                return Store(s.Bucket, s.Name, s.ContentType, s.Data.ToArray());
            }
            var more = new Resp { Status = 308 };
            if (s.Data.Length > 0) more.Headers["Range"] = "bytes=0-" + (s.Data.Length - 1);
            return more;
        }

        object Store(string bucket, string name, string contentType, byte[] data)
        {
            // Any bucket name is accepted and no precondition such as ifGenerationMatch is
            // checked. GCS answers 404 for a bucket that does not exist and enforces those
            // preconditions.
            if (string.IsNullOrEmpty(name)) return Error(400, "Object name required");
            Objects.TryGetValue(bucket + "/" + name, out var old);
            var o = new StoredObject
            {
                Bucket = bucket, Name = name, ContentType = contentType, Data = data,
                Generation = Math.Max(DateTime.UtcNow.Ticks / 10, (old?.Generation ?? 0) + 1), Created = DateTime.UtcNow
            };
            Objects[bucket + "/" + name] = o;
            return ObjectJson(o);
        }

        JObject ObjectJson(StoredObject o)
        {
            string enc = Uri.EscapeDataString(o.Name), b = Uri.EscapeDataString(o.Bucket), t = o.Created.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            // The etag and metageneration are fixed values here, while GCS gives a new etag with
            // each new generation.
            return new JObject
            {
                ["kind"] = "storage#object", ["id"] = o.Bucket + "/" + o.Name + "/" + o.Generation,
                ["selfLink"] = BaseUrl + "storage/v1/b/" + b + "/o/" + enc,
                ["mediaLink"] = BaseUrl + "storage/v1/b/" + b + "/o/" + enc + "?generation=" + o.Generation + "&alt=media",
                ["name"] = o.Name, ["bucket"] = o.Bucket, ["generation"] = o.Generation.ToString(), ["metageneration"] = "1",
                ["contentType"] = o.ContentType, ["storageClass"] = "STANDARD", ["size"] = o.Data.Length.ToString(),
                ["md5Hash"] = Md5(o.Data), ["crc32c"] = Crc32c(o.Data), ["etag"] = "CAE=",
                ["timeCreated"] = t, ["updated"] = t, ["timeStorageClassUpdated"] = t
            };
        }

        object Download(Req r, string bucket, string name)
        {
            // This stub always answers with the bytes and reads no generation parameter. GCS
            // returns the metadata JSON when alt=media is absent and serves the generation that is
            // asked for.
            if (name == null || !Objects.TryGetValue(bucket + "/" + name, out var o)) return NoObject(bucket, name);
            var resp = new Resp { ContentType = o.ContentType ?? "application/octet-stream", Body = o.Data };
            resp.Headers["x-goog-hash"] = "crc32c=" + Crc32c(o.Data) + ",md5=" + Md5(o.Data);
            resp.Headers["x-goog-generation"] = o.Generation.ToString();
            resp.Headers["x-goog-stored-content-length"] = o.Data.Length.ToString();
            resp.Headers["x-goog-stored-content-encoding"] = "identity";
            resp.Headers["ETag"] = "\"" + Md5(o.Data) + "\"";
            var m = Regex.Match(r.Header("Range") ?? "", @"bytes=(\d*)-(\d*)");
            if (m.Success && o.Data.Length > 0)
            {
                long len = o.Data.Length, a, z;
                if (m.Groups[1].Value == "") { a = Math.Max(0, len - long.Parse(m.Groups[2].Value)); z = len - 1; }
                else { a = long.Parse(m.Groups[1].Value); z = m.Groups[2].Value == "" ? len - 1 : Math.Min(len - 1, long.Parse(m.Groups[2].Value)); }
                if (a >= len) return new Resp { Status = 416, Headers = { ["Content-Range"] = "bytes */" + len } };
                resp.Status = 206;
                resp.Body = new byte[z - a + 1];
                Array.Copy(o.Data, a, resp.Body, 0, resp.Body.Length);
                resp.Headers["Content-Range"] = "bytes " + a + "-" + z + "/" + len;
            }
            return resp;
        }

        public static string Md5(byte[] data) { using (var md5 = MD5.Create()) return Convert.ToBase64String(md5.ComputeHash(data)); }

        static uint[] crcTable;
        /// <summary>CRC32C (Castagnoli), base64 of the big-endian value, as GCS reports it.</summary>
        public static string Crc32c(byte[] data)
        {
            if (crcTable == null)
            {
                var t = new uint[256];
                for (uint i = 0; i < 256; i++)
                {
                    uint c = i;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0x82F63B78u ^ (c >> 1) : c >> 1;
                    t[i] = c;
                }
                crcTable = t;
            }
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in data) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            crc ^= 0xFFFFFFFFu;
            return Convert.ToBase64String(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc });
        }
    }
}
