/*
 * Builds one IBatis SQL mapper on first request and shares it through a static field, so every
 * Helper instance returns the same mapper.
 */
namespace Scenario.WorkflowEngine.Scheduler.Data
{
	using System;
	using IBatisNet.Common.Utilities;
	using IBatisNet.DataMapper.Configuration;
	using System.Collections.Specialized;
	using IBatisNet.DataMapper;
	
	public class Helper
	{
		protected void Configure(Object obj)
		{			
			_mapper = null;
		}
		protected void InitMapper()
		{
			// Configure IBatis
			IBatisNet.Common.Utilities.ConfigureHandler handler = new ConfigureHandler (Configure);
			
			DomSqlMapBuilder builder = new DomSqlMapBuilder();
			NameValueCollection properties = new NameValueCollection();
			// These builder properties are set before Configure reads the map file.
			properties.Add("collection2Namespace", "IBatisNet.DataMapper.Test.Domain.LineItemCollection2, IBatisNet.DataMapper.Test");
			properties.Add("nullableInt",	"int?");
			builder.Properties= properties;
			// Configure the SqlMap.
			try
			{
				// The file name is relative, so it resolves against the process's current
				// directory.
				string root = string.Format("sqlmap.config");
				_mapper = builder.Configure(root);
			}
			catch(Exception e)
			{
				// Prints every exception in the inner chain, then rethrows the original, so
				// Mapper() fails and _mapper stays null.
				for (Exception cur = e; cur != null; cur = cur.InnerException)
				{
					Console.WriteLine(cur.Message);
					Console.WriteLine(cur.StackTrace.ToString());
				}
				throw;
			}
		}

		public ISqlMapper Mapper()
		{
			// Double-checked lock: the second test stops a thread that waited on the lock from
			// building a second mapper.
			if (_mapper == null)
			{
				// Protect against multiple threads accessing at once.
				lock (typeof (SqlMapper))
				{
					if (_mapper == null)
					{
						InitMapper();
					}
				}
			}
	
			// Return the configured SqlMapper.
			return _mapper;
		}

		private static volatile ISqlMapper _mapper = null;

		public Helper()
		{
		}
	}
}
