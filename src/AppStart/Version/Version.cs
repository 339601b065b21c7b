/*
 * Describes one resource entry (id, version, name, size, url, loaded) that is read from and
 * written to a semicolon-separated record. The asset type comes from the id by integer division. A
 * small static queue lets instances be reused through New and Release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
///  增量更新的内容
/// </summary>
namespace AppStart.Version
{
    public class Version
    {
        public int InstanceID;
        public const int ID_LEN = 100000;

        public int id;
        public int size;
        public int version;
        public string name;
        public string url;
        public bool loaded;

        public AssetType type
        {
            get
            {
                // Integer division drops the low five digits. For example, id 900001 / 100000 = 9,
                // which is then cast to AssetType.
                return (AssetType)(this.id / ID_LEN);
            }
        }
        public Version()
        {

        }
        public Version(string content)
        {
            Parse(content);
        }
        static Queue<Version> q = new Queue<Version>();
        static char SPLIT = ';';
        /// <summary>
        /// A pooled instance keeps its old size, url and loaded values, because Parse only
        /// overwrites id, version and name.
        /// </summary>
        static public Version New(string content)
        {
            Version v = Version.New();
            v.Parse(content);
            return v;
        }
        static public Version New()
        {
            if (Version.q.Count > 0)
            {
                return Version.q.Dequeue();
            }
            return new Version();
        }
        static public void Release(Version v)
        {
            // An instance is enqueued only while the pool holds 13 or fewer, so the pool tops out
            // at 14. Any later release is dropped for the garbage collector.
            if (Version.q.Count > 13)
            {
                return;
            }
            Version.q.Enqueue(v);
        }
        public void Parse(string content)
        {
            string[] array = content.Split(new char[]
            {
                Version.SPLIT
            });
            // The content needs at least three fields, such as "100002;3;a". Fewer fields throw
            // IndexOutOfRangeException, non-numeric numbers throw FormatException, and extra
            // fields are ignored.
            this.id = int.Parse(array[0]);
            this.version = int.Parse(array[1]);
            this.name = array[2];
        }
        public string toRecord()
        {
            return string.Format("{0}{1}{2}{3}{4}", new object[]
            {
                 id, Version.SPLIT, version, Version.SPLIT, name
            });
        }
		
		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="Version"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents the current <see cref="Version"/>.
		/// </returns>
		public override string ToString()
		{
			return string.Format("[Version: id={0},version={1},size={2}],name={3},url={4}", new object[]
			{
				 this.id, this.version,this.size, this.name,this.url
			});
		}
    }

}
