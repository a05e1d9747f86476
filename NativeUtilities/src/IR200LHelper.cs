/*
 * Sends channel numbers through an infrared device on the stored COM port and exposes its carrier
 * frequency and bit time. Commands form a singly linked list of native nodes, which AddCommand
 * appends to.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NativeUtilities
{
  /// <summary>
  /// Summary description for IR200LHelper.
  /// </summary>
  public partial class IR200LHelper
  {
    private int comPort;
    private unsafe HINSTANCE__ *deviceDLL;
    private uint carrierFreq;
    private uint bitTime;
    private unsafe command *m_pCommandList;

    public void SetChannel(string channelNumber, string filename, int repeatCount, int buttonDelay)
    {
      SendIR200ChannelNumber(comPort, channelNumber, filename, repeatCount, buttonDelay);
    }

    public uint getCarrierFrequency()
    {
      return carrierFreq;
    }

    public uint getBitTime()
    {
      return bitTime;
    }

    protected unsafe void AddCommand(command *Command)
    {
      unsafe{
      if (m_pCommandList == null)
      {
        m_pCommandList = Command;
        m_pCommandList->next = null;
      }
      else
      {
        command *tempCommand = m_pCommandList;
        // Each append walks the whole list. Clearing the new node's next detaches anything it
        // pointed to before.
        while (tempCommand->next != null)
        {
          tempCommand = tempCommand->next;
        }
        tempCommand->next = Command;
        Command->next = null;
      }
      }
    }
  }
}
