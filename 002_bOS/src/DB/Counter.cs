using System;
using System.IO;
using System.Threading;

namespace bOS.DB
{
	public class Counter
	{
		/// <summary>
		/// Each Counter has its own Mutex, so callers that hold the same instance serialize Increment.
		/// </summary>
		private Mutex	mtxProgressive;
		private long            lCounter;
        public string sFileName;
        public string FileName
        {
            get
            {
                return sFileName;
            }
        }
		
		public Counter(string sFile)
		{
			// Initialization
            mtxProgressive = new Mutex();
            sFileName = sFile;

            // Load the last counter stored on our internal file (if exists)
			if(File.Exists(sFileName))
			{
				using(StreamReader sr = File.OpenText(sFileName))
				{
					string code;
					while((code = sr.ReadLine()) != null)
					{
						// Every line is parsed and the last one wins, so the stored value is the
						// final line of the file. A non-numeric line throws here.
						lCounter = int.Parse(code);
					}
				}
			}
			else
			{
				// A missing file is created holding "0", so the first Increment returns 1.
				using(StreamWriter sw = File.CreateText(sFileName))
				{
					sw.WriteLine("0");
					lCounter = 0;
				}
			}
		}
        //Public methods

        /// <summary>
        /// Increment the counter and return the new value
        /// </summary>
        /// <returns>The new counter value after the incrementation</returns>
        public long Increment()
        {
            mtxProgressive.WaitOne();

            try
            {
                // The new value is written to the file before lCounter changes, so a failed write
                // leaves the in-memory value as it was.
                long lTmp = lCounter;
                lTmp++;

                using (StreamWriter sw = File.CreateText(sFileName))
                {
                    sw.WriteLine(lTmp);
                    lCounter = lTmp;
                }
            }
            finally
            {
                mtxProgressive.ReleaseMutex();
            }

            return lCounter;
        }
	}
}
