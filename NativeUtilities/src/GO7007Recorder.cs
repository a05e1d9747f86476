/*
 * Declares the record format and source codes, passed as plain ints, and a recorder that holds a
 * native filter-graph pointer and a streaming-engine flag. The constructor sets the pointer to
 * null.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NativeUtilities
{
	public enum GoRecordFormat : int{
	GO_RECORD_FORMAT_MPEG1 = 0,//0
    GO_RECORD_FORMAT_MPEG2 = 1,//1
    GO_RECORD_FORMAT_MPEG4MS = 2,//2
    GO_RECORD_FORMAT_MPEG4DIVX = 3,//3
	GO_RECORD_FORMAT_MPEG4XVID = 4,//4
	}

	public enum GoRecordSource : int{
		GO_RECORD_SOURCE_COMPOSITE = 0,
		GO_RECORD_SOURCE_SVIDEO = 1,
		GO_RECORD_FORMAT_TUNER = 2,
		GO_RECORD_FORMAT_TUNER_CONSTANT_CHANNEL = 3
	}
	
	public class GO7007Recorder
  {
    private unsafe IFilterGraph2 *pGB;
    private bool useStreamingEngine;

    public GO7007Recorder()
    {
      unsafe{
    	pGB = null;
	}
    }

  }
}
