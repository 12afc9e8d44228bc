// Stand-in for the audio device (Un4seen BASS and Obremex.CommonLib.MultiMedia.MediaPlayer): remembers file, state and volume; plays no sound.
using System;

namespace Un4seen.Bass
{
    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_DEFAULT = 0
    }

    public static class Bass
    {
        /// <summary>
        /// Ignores every argument, opens no output device and always returns true, while the real
        /// BASS_Init returns false when the device cannot be initialized.
        /// </summary>
        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            return true;
        }
    }
}

namespace Obremex.CommonLib.MultiMedia
{
    public class MediaPlayer
    {
        public static readonly MediaPlayer Instance = new MediaPlayer();

        private string file = "";
        private bool loop;
        private bool playing;
        private bool paused;
        private int volume = 10000;

        public void OpenAndPlay(string filename, bool loop)
        {
            this.file = filename;
            this.loop = loop;
            this.playing = true;
            this.paused = false;
        }

        public void Pause()
        {
            if (this.playing)
            {
                this.paused = true;
            }
        }

        public void Resume()
        {
            if (this.playing)
            {
                this.paused = false;
            }
        }

        public void Stop()
        {
            this.playing = false;
            this.paused = false;
        }

        public void SetAppVolume(int vol)
        {
            this.volume = vol;
        }

        public int GetAppVolume()
        {
            return this.volume;
        }
    }
}
