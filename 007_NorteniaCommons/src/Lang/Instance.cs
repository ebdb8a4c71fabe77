/*
 * Pairs an object with a process-wide id. Ids count up from 1 under a lock on the type, so each
 * construction gets a distinct id.
 */
namespace Nortenia.Commons.Lang
{
	public class Instance
	{
		private int instanceId;
		private object obj;
		private static int nextInstanceId = 1;

		public Instance(object obj)
		{
			this.obj = obj;
			this.instanceId = GetNextInstanceId();
		}

		private static int GetNextInstanceId()
		{
			lock (typeof(Instance))
			{
				int id = nextInstanceId;
				++nextInstanceId;
				return id;
			}
		}

		public object Obj
		{
			get { return obj; }
		}

		public int InstanceId
		{
			get { return instanceId; }
		}

		/// <summary>
		/// Gives the id the next construction would take, though another thread may take it first.
		/// </summary>
		public static int PeekAtNextInstanceId()
		{
			lock (typeof(Instance))
			{
				return nextInstanceId;
			}
		}
	}
}
