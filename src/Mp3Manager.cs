/*
 * Controls background music through one shared instance. AsynPlay only records a request in the
 * IsAsynPlay, AsynPlayFile and AsynPlayLoop properties. A later CheckAsynPlay call carries the
 * request out by opening the file through the shared MediaPlayer, so the last request made before
 * a check is the one that plays. A configuration value compared against a fetched string blocks
 * playback in AsynPlay, CheckAsynPlay and Play. Volume is kept on a 0–10 scale and is multiplied
 * or divided by 1000 for the player.
 */
using Obremex.CommonLib.App;
using Obremex.CommonLib.Model;
using Obremex.CommonLib.MultiMedia;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Pairs a file path with a loop flag, as an entry for the play list.
    /// </summary>
    public class PlayEntity
    {
        public string filepath { get; set; }
        public bool loop { get; set; }
        public PlayEntity()
        {
        }
    }
    /// <summary>
    /// 把播放操作单态
    /// </summary>
    public class Mp3Manager
    {
        protected static Mp3Manager _Instance;
        /// <summary>
        /// 播放列表
        /// </summary>
        protected SmartList<PlayEntity> PlayList;
        public bool IsAsynPlay { get; set; }
        public string AsynPlayFile { get; set; }
        public bool AsynPlayLoop { get; set; }
        public string CurrentPlayFile { get; set; }

        /// <summary>
        /// The instance is created on first access, and every later call returns that same object.
        /// </summary>
        public static Mp3Manager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new Mp3Manager();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Mp3Manager()
        {
            PlayList = new SmartList<PlayEntity>();
        }

        /// <summary>
        /// 异步播放
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="isLoop">是否循环</param>
        public void AsynPlay(string filepath, bool isLoop = false)
        {
            // When the configuration value matches the fetched string, the request is dropped
            // instead of being recorded.
            if (Global.config.getValue(EncryptedStrings.Get(414)) == EncryptedStrings.Get(444))
            {
                return;
            }

            // A request for the file that is already current, with the same loop setting, is
            // ignored, so repeating the same call leaves no pending request.
            if (filepath == CurrentPlayFile)
            {
                if (isLoop == AsynPlayLoop)
                {
                    return;
                }
            }
            IsAsynPlay = true;
            AsynPlayFile = filepath;
            AsynPlayLoop = isLoop;
        }
        /// <summary>
        /// 检查是否有异步播放事件
        /// </summary>
        public void CheckAsynPlay()
        {
            if (SchemaManager.Instance.CurrentSchema == null)//无播放器，立即返回
            {
                return;
            }
            // Under the same configuration match the player is paused, but the schema's own music
            // step below still runs.
            if (Global.config.getValue(EncryptedStrings.Get(414)) == EncryptedStrings.Get(444))
            {
                Pause();
            }

            SchemaManager.Instance.CurrentSchema.PlayMusic();//同步检查背景音乐
            // The pending request is consumed here. The flag is cleared again after Play because
            // Play can return early without clearing it.
            if (IsAsynPlay)
            {
                //播放此音乐文件
                Play(AsynPlayFile, AsynPlayLoop);
                IsAsynPlay = false;
            }
        }
        /// <summary>
        /// 播放MP3文件
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="loop"></param>
        void Play(string filename, bool loop = true)
        {
            if (Global.config.getValue(EncryptedStrings.Get(414)) == EncryptedStrings.Get(444))
            {
                return;
            }
            var vol = Global.config.getValue(EncryptedStrings.Get(450));
            // A missing volume setting defaults to 4. When playback starts, a stored value that
            // int.Parse cannot read throws FormatException.
            if(string.IsNullOrEmpty(vol))
            {
                vol ="4";
            }
            // Playback starts only for a file that differs from the current one while a request is
            // pending. The old track is stopped before the new one opens.
            if (this.CurrentPlayFile != filename
                && IsAsynPlay == true)
            {
                MediaPlayer.Instance.Stop();
                this.CurrentPlayFile = filename;
                MediaPlayer.Instance.OpenAndPlay(filename, loop);
                Instance.SetVolume(int.Parse(vol));
                IsAsynPlay = false;
            }

        }
        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            MediaPlayer.Instance.Pause();
        }
        /// <summary>
        /// 恢复播放
        /// </summary>
        public void Resume()
        {
            MediaPlayer.Instance.Resume();
        }
        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            MediaPlayer.Instance.Stop();
        }
        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="vol"></param>
        public void SetVolume(int vol)
        {
            // The value is clamped to 0–10 before scaling, so 12 becomes 10 and is sent as 10000,
            // and 4 is sent as 4000.
            if (vol > 10)
            {
                vol = 10;
            }
            if (vol < 0)
            {
                vol = 0;
            }
            MediaPlayer.Instance.SetAppVolume(vol * 1000);
        }
        /// <summary>
        /// 获取音量大小
        /// </summary>
        /// <returns></returns>
        public int GetVolume()
        {
            // Integer division maps the value back to 0–10, so an application volume of 4500 gives
            // 4. Results outside that range are clamped.
            int vol = MediaPlayer.Instance.GetAppVolume() / 1000;
            if (vol < 0)
            {
                vol = 0;
            }
            if (vol > 10)
            {
                vol = 10;
            }
            return vol;
        }
    }//end of class
}
