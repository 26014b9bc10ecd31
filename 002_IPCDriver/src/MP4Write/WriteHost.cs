/*
 * Wraps one native recording session. The constructor opens a recorder on FilePath for H264_ID
 * video and the chosen audio codec. WriteVideoData routes each frame into it, and StopWrite closes
 * it. Video frames and AAC audio go straight to the record hook. PCMA or PCMU (G.711) audio goes
 * through a transcoder handle that is created only for those two codecs. The isStop flag is shared
 * by writes and StopWrite, so frames that arrive after the stop are dropped.
 */
using System;
using IPCDriver.MP4Write;

namespace IPCDriver.MP4Write
{
  public class WriteHost
  {
    /// <summary>
    /// Cast to int for the native calls, so Audio sends 0 and Video sends 1.
    /// </summary>
    public enum DataType
    {
      Audio,
      Video,
      
    }
    /// <summary>
    /// The numeric value is passed as the codec id to both vcp_start_record and vcp_trans_codec.
    /// </summary>
    public enum AudioType
    {
      None = 0,
      AAC_ID = 0x4,
      PCMA_ID = 0x5,
      PCMU_ID = 0x6
    }
    /// <summary>
    /// Field initializers run before the constructor body, so the recorder is always opened with
    /// these defaults: 8000 Hz, 1 channel, 16 bits and sbr 0.
    /// </summary>
    public AudioINFO oAudioINFO = new AudioINFO();
    public class AudioINFO
    {

      public int sbr = 0;
      public int sampleRate = 8000;
      public int channel = 1;
      public int bitsPerSample = 16;
    }
    public AudioType bAudioType = AudioType.PCMA_ID;
    bool isStop = false;
    public string FilePath = "";
    public int frameRate = 12;
    public IntPtr VideoAudioHandle = IntPtr.Zero;
    public IntPtr AudioG711Handle = IntPtr.Zero;
    public WriteHost(string _FilePath, AudioType _AudioType,int _frameRate)
    {
      this.FilePath = _FilePath;
      this.bAudioType = _AudioType;
      this.frameRate = _frameRate;


      // The AAC info block is built and passed for every audio type, not only for AAC.
      byte[] aacinfo = Utils.StructToBytes(new AVRecorder.VCP_AAC_INFO()
      {
          bitsPerSample = oAudioINFO.bitsPerSample,
          channel = oAudioINFO.channel,
          sampleRate = oAudioINFO.sampleRate,
          sbr = oAudioINFO.sbr
      });

      VideoAudioHandle = AVRecorder.vcp_start_record(_FilePath, AVRecorder.H264_ID, frameRate, (int)_AudioType, aacinfo);
      // For any other type AudioG711Handle stays IntPtr.Zero, and StopWrite still passes that
      // value.
      if (_AudioType == AudioType.PCMA_ID || _AudioType == AudioType.PCMU_ID)
      {
        AudioG711Handle = AVRecorder.vcp_trans_codec((int)_AudioType, oAudioINFO.sampleRate, oAudioINFO.channel, oAudioINFO.bitsPerSample);
      }

    }
    public void WriteVideoData(byte[] Data, DataType bDataType, UInt32 ts) 
    {
      // Any exception, for example from a null Data, is caught and the frame is silently dropped.
      try
      {
        if (!isStop)
        {
          if (bDataType == DataType.Video)
          {
            AVRecorder.vcp_record_hook(VideoAudioHandle, (int)bDataType, Data, Data.Length, ts, 0);
          }
          else if (bAudioType == AudioType.AAC_ID)
          {
            AVRecorder.vcp_record_hook(VideoAudioHandle, (int)bDataType, Data, Data.Length, ts,0);
          }
          else
          {
            AVRecorder.vcp_record_audio(VideoAudioHandle,AudioG711Handle, Data, Data.Length, ts);

          }
        }

      }
      catch (Exception) 
      {
      }
    }
    public void StopWrite()
    {
      // Set before the native stop, so writes that come later skip the recorder.
      isStop = true;
      AVRecorder.vcp_stop_record(VideoAudioHandle,AudioG711Handle);
    }
  }
}
