/*
 * Plays BGM, sound effects and voices through a fixed pool of reusable AudioSource channels, which
 * the first instance builds in Awake and Update advances every frame. Public play calls funnel
 * into LoadSound, which takes a clip from the serialized implanted list or from the asset loader's
 * callback. _LoadSound then picks the channel already holding that clip name, or the first blank
 * one, and passes it the volume, fade, delay and loop settings. Each SoundChannel runs its own
 * delay, fade-in, fade-out and stop logic, and can hand off to a queued successor channel so the
 * next BGM starts exactly when the current clip ends. Master, BGM and SE volumes are static and
 * shared, and a two-part state machine lowers the BGM while a voice plays and raises it
 * afterwards. SuspendBGM and ResumeBGM save and restore one BGM's clip name and sample position
 * through PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Solleren.TSS.Models;
using System;

/// <summary>
/// サウンドマネージャー
/// </summary>
public class SoundManager : MonoBehaviour {

    /// <summary>
    /// 音量 最大値
    /// </summary>
    private const float MAX_VALUE = 1f;

    /// <summary>
    /// 音量 最小値
    /// </summary>
    private const float MIN_VALUE = 0f;

    /// <summary>
    /// フェードブランク時間(60フレーム目)
    /// </summary>
    private const float fadeBlankTime = 0.06f;

    /// <summary>
    /// ギャップレス処理で抜かすサンプル数
    /// </summary>
    private const int gaplessSamples = 1152;

    /// <summary>
    /// ボイス識別子
    /// </summary>
    private const string voiceIdentifier = "soundvoice_";

    /// <summary>
    /// ボイスID桁数
    /// </summary>
    private const string voiceIdDigit = "000000";

    /// <summary>
    /// ボイスBGMを掛けている時間
    /// </summary>
    private const float voiceBgmFadeSeconds = 1f;

    /// <summary>
    /// BGMファイル名と再生位置との区切り文字
    /// </summary>
    private const string suspendBgmInfoSplit = ",";

    /// <summary>
    /// BGMチャネル数
    /// </summary>
    [SerializeField]
    public int BGMChannels = 5;

    /// <summary>
    /// SEチャネル数
    /// </summary>
    [SerializeField]
    public int SEChannels = 8;

    /// <summary>
    /// 内部で固定的に定義されたオーディオクリップ
    /// </summary>
    [SerializeField]
    private System.Collections.Generic.List<AudioClip> implantAudioClip;

    /// <summary>
    /// BGMをフェードインし始める時間
    /// </summary>
    [SerializeField]
    private float DefaultFadeInSeconds = 3.0f;

    /// <summary>
    /// BGMのフェードアウトを始める時間
    /// </summary>
    [SerializeField]
    private float DefaultFadeOutSeconds = 1.0f;

    /// <summary>
    /// BGMのチャネルリスト
    /// </summary>
    private List<SoundChannel> bgmSource = new List<SoundChannel>();

    /// <summary>
    /// SEのチャネルリスト
    /// </summary>
    private List<SoundChannel> seSource = new List<SoundChannel>();

    /// <summary>
    /// 再生中のBGMリスト
    /// </summary>
    private List<string> playingBGMList = new List<string>();

    /// <summary>
    /// マスター音量
    /// </summary>
    private static float volumeMaster = 1f;

    /// <summary>
    /// SE音量
    /// </summary>
    private static float volumeSE = 1f;

    /// <summary>
    /// BGM音量
    /// </summary>
    private static float volumeBGM = 1f;

    /// <summary>
    /// ボイスBGMを掛ける処理の状態
    /// </summary>
    private VOICE_BGM_STATE_TYPE voiceBgmStateType;

    /// <summary>
    /// ボイスの状態
    /// </summary>
    private VOICE_STATE_TYPE voiceStateType;

    /// <summary>
    /// ボイスBGMを掛ける処理を開始合図
    /// </summary>
    private System.Action startVoiceBgmAction;

    /// <summary>
    /// ボイスBGMの終了合図
    /// </summary>
    private System.Action endVoiceBgmAction;

    /// <summary>
    /// ボイスBGMの全処理終了合図
    /// </summary>
    private System.Action finishedVoiceBgmAction;

    /// <summary>
    /// ボイスBGMの音量
    /// </summary>
    private float voiceBgmVolume;

    /// <summary>
    /// サウンドマネージャー
    /// </summary>
    private static SoundManager instance;

    /// <summary>
    /// サウンドチャネル
    /// </summary>
    class SoundChannel
    {
        /// <summary>
        /// フェード状態
        /// </summary>
        private enum FadeState
        {
            /// <summary>
            /// nil means no fade is running, so Update leaves fadingVolume unchanged. FadeOut stops
            /// at its floor and keeps playing, while FadeOutStop stops the channel once the floor
            /// is passed.
            /// </summary>
            nil,
            FadeIn,
            FadeOut,
            FadeOutStop,
        }

        /// <summary>
        /// BGMかどうか
        /// </summary>
        private bool isBGM;

        /// <summary>
        /// ボイスかどうか
        /// </summary>
        private bool isVoice;

        /// <summary>
        /// ボリュームを変更しなければならないかどうか
        /// </summary>
        private bool isVolumeChange;

        /// <summary>
        /// 再生準備中かどうか
        /// </summary>
        private bool isWaitingForPlay;

        /// <summary>
        /// サウンドの設定音量
        /// </summary>
        private float volume;

        /// <summary>
        /// フェードを適用された音量
        /// </summary>
        private float fadingVolume;

        /// <summary>
        /// フェードの最低値
        /// </summary>
        private float fadeMinVolume;

        /// <summary>
        /// フェードの最高値
        /// </summary>
        private float fadeMaxVolume;

        /// <summary>
        /// フェードの状態
        /// </summary>
        private SoundChannel.FadeState fadeState;

        /// <summary>
        /// 待機時間
        /// </summary>
        private float waitSeconds;

        /// <summary>
        /// フェード時間
        /// </summary>
        private float fadeSeconds;

        /// <summary>
        /// フェード待機時間
        /// </summary>
        private float fadeWaitSeconds;

        /// <summary>
        /// 再生開始時点
        /// </summary>
        private float startTimeSamples;

        /// <summary>
        /// オーディオソース
        /// </summary>
        private AudioSource src;

        /// <summary>
        /// 次に再生するサウンドチャネル
        /// </summary>
        private SoundChannel nextSound;

        /// <summary>
        /// 再生中のBGM名
        /// </summary>
        public string BgmNameThatIsPlaying
        {
            get
            {
                // Reports the clip name whenever a clip is loaded, even if the source is waiting
                // or has finished, so SuspendBGM treats any loaded BGM channel as the one to save.
                // An empty string means no clip.
                string result = (this.src != null && this.src.clip != null) ? this.src.clip.name : string.Empty;
                return result;
            }
        }

        /// <summary>
        /// 再生中かbgmのタイムサンプル値
        /// </summary>
        public float TimeSamplesThatIsPlaying
        {
            get
            {
                // Returns the AudioSource's current sample position, which ResumeBGM later feeds
                // back as startTimeSamples; it is 0 when no clip is loaded.
                float result = (this.src != null && this.src.clip != null) ? this.src.timeSamples : 0.0f;
                return result;
            }
        }

        /// <summary>
        /// BGMかどうか
        /// </summary>
        public bool IsBgm
        {
            get
            {
                return this.isBGM;
            }
        }

        /// <summary>
        /// ボイスかどうか
        /// </summary>
        public bool IsVoice
        {
            get
            {
                return this.isVoice;
            }
        }

        /// <summary>
        /// 再生待機中かどうか
        /// </summary>
        public bool IsWaitingForPlay
        {
            get
            {
                return this.isWaitingForPlay;
            }
        }

        /// <summary>
        /// 音の名前を取得
        /// </summary>
        /// <returns>音の名前</returns>
        public string GetName()
        {
            // GetChannel compares requested names against this value, and it also checks IsBlank
            // there, so the placeholder returned for an empty channel is never matched. src is
            // read without a null check, which holds when the template object carries an
            // AudioSource.
            return (this.src.clip == null) ? "null" : this.src.clip.name;
        }

        /// <summary>
        /// 空かどうか
        /// </summary>
        /// <returns>空かどうか</returns>
        public bool IsBlank()
        {
            // A channel is blank exactly when its AudioSource has no clip. Stop clears the clip,
            // which is how a channel returns to the free pool that GetBlankChannel searches.
            return this.src.clip == null;
        }

        /// <summary>
        /// 再生中かどうか
        /// </summary>
        /// <returns>再生中かどうか</returns>
        public bool IsPlaying()
        {
            // Reflects the AudioSource itself, so a channel still counting down waitSeconds, or
            // still waiting for its predecessor, reports false even though it holds a clip.
            return this.src.isPlaying;
        }

        /// <summary>
        /// ボリューム変更
        /// </summary>
        public void SetVolumeChange()
        {
            // Only raises a flag. The new volume is written by SetVolume on this channel's next
            // Update that gets past the blank and delay checks, or by its next private Play.
            isVolumeChange = true;
        }

        /// <summary>
        /// フェードの残り時間
        /// </summary>
        /// <param name="defaultFadeTime">デフォルトのフェード時間</param>
        /// <returns>フェードの残り時間</returns>
        public float GetFadeRemainingTime(float defaultFadeTime)
        {
            // Estimates how many seconds of the current fade remain. The volume distance left,
            // divided by this frame's step, gives a frame count, and dividing that by the target
            // frame rate turns it into seconds.
            float result = defaultFadeTime;

            // Dividing Time.deltaTime by Time.timeScale undoes time scaling, which matches the
            // step size Update uses for fades.
            float preDeltaTime = Time.deltaTime / Time.timeScale;
            float difVolume = 0.0f;
            // This is the same per-frame step Update uses. With fadeMaxVolume 1, fadeSeconds 1 and
            // a 1/60 s frame, the step is about 0.0167.
            float moveVolume = preDeltaTime * (this.fadeMaxVolume / this.fadeSeconds);

            if (this.fadeState == FadeState.FadeIn)
            {
                // During a fade-in this is the distance still left to climb to the top.
                difVolume = this.fadeMaxVolume - this.fadingVolume;
            }
            else if (this.fadeState == FadeState.FadeOut
                || this.fadeState == FadeState.FadeOutStop)
            {
                // During a fade-out this is the amount still left to fall to the floor.
                difVolume = this.fadingVolume - this.fadeMinVolume;
            }

            // フレームレートを考慮する
            result = difVolume / moveVolume / Application.targetFrameRate;

            // Worked example: a fade-out from fadingVolume 0.5 to a floor of 0, with the step
            // above, leaves 0.5 / 0.0167 = 30 frames, and at a target of 60 frames per second the
            // result is 0.5 s. With no fade running, difVolume stays 0 and so does the result. A
            // negative Application.targetFrameRate makes the result negative, which
            // GetPlayingChannel treats as nothing to wait for.
            return result;
        }


        /// <summary>
        /// サウンドチャネルを作る時に生成者を登録
        /// </summary>
        /// <param name="parent">生成者</param>
        /// <param name="soundObject">サウンドチャネル</param>
        public SoundChannel(GameObject parent, GameObject soundObject)
        {
            // A new channel starts blank, with full set volume, no fade and no pending successor.
            this.volume = 1.0f;
            this.fadingVolume = 0.0f;
            this.fadeMinVolume = 0.0f;
            this.fadeMaxVolume = MAX_VALUE;
            this.fadeState = FadeState.nil;
            this.startTimeSamples = 0.0f;
            this.isBGM = false;
            this.isVoice = false;
            this.isVolumeChange = false;
            this.isWaitingForPlay = false;

            // Each channel clones the template object under parent, so every channel owns its own
            // AudioSource and plays independently of the others.
            GameObject channel = (GameObject)GameObject.Instantiate(soundObject);
            channel.transform.parent = parent.transform;
            channel.name = "SoundComponent";
            // The template must carry an AudioSource, because most other methods read src without
            // a null check.
            this.src = channel.gameObject.GetComponent<AudioSource>();
            this.nextSound = null;
        }

        /// <summary>
        /// 再生
        /// </summary>
        /// <param name="audioClip">サウンドリソース</param>
        /// <param name="volume">ボリューム 0~1</param>
        /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
        /// <param name="waitSeconds">再生開始までにかかる時間[s]</param>
        /// <param name="isLoop">ループするかどうか</param>
        /// <param name="isBGM">BGMかどうか</param>
        public void Play(AudioClip audioClip, float volume, float fadeSeconds, float waitSeconds, float startTimeSamples, bool isLoop, bool isWaitingForPlay, bool isBGM, bool isVoice = false)
        {
            // All settings are stored before anything starts, because a delayed or waiting start
            // later reads them from the fields rather than from these arguments.
            this.isBGM = isBGM;
            this.isVoice = isVoice;
            this.volume = volume;
            this.waitSeconds = waitSeconds;
            this.fadeSeconds = fadeSeconds;
            this.startTimeSamples = startTimeSamples;
            this.isWaitingForPlay = isWaitingForPlay;

            // Sets up a fresh fade-in from silence, or full volume when fadeSeconds is 0, with no
            // fade delay. SetFadeIn ignores calls while a fade-in is running, so this relies on
            // GetBlankChannel having called Stop to clear fadeState first.
            this.SetFadeIn(fadeSeconds, 0.0f);
            this.src.clip = audioClip;
            this.src.loop = isLoop;

            // Starts at once only when there is neither a delay nor a predecessor to wait for.
            // Otherwise Update starts the clip after waitSeconds, or the previous channel starts
            // it through PlayWaitingSound.
            if (this.waitSeconds <= 0.0f && isWaitingForPlay == false)
            {
                Play(startTimeSamples);
            }
        }

        /// <summary>
        /// 音量を変更
        /// </summary>
        private void SetVolume()
        {
            // The effective volume is the product of the static master volume, this sound's set
            // volume, the fade level and the BGM or SE volume. For example, 0.8 × 1 × 0.5 × 0.5
            // gives 0.2 for a BGM halfway through a fade. Voices are not BGM, so they use the SE
            // volume.
            this.src.volume = volumeMaster * volume * this.fadingVolume * (!isBGM ? volumeSE : volumeBGM);
            isVolumeChange = false;
        }

        /// <summary>
        /// フェード最低値を取得
        /// </summary>
        /// <param name="volume">音量</param>
        /// <returns>フェード最低値</returns>
        private float GetFadeMinVolume(float volume)
        {

            // Maps a requested floor to a usable one. Values strictly between 0 and 1 pass
            // through; anything at or beyond either end, including 1 itself, becomes 0.
            float result = MIN_VALUE;

            if (MIN_VALUE < volume && volume < MAX_VALUE)
            {
                result = volume;
            }

            return result;
        }

        /// <summary>
        /// フェードインの設定
        /// </summary>
        /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
        /// <param name="fadeWaitSeconds">フェード開始までにかかる時間[s]。空白なら即フェードをかける</param>
        /// <param name="usedFadeInMinVolume">フェードインに使う最低ボリューム</param>
        public void SetFadeIn(float fadeSeconds, float fadeWaitSeconds, float usedFadeInMinVolume = 0.0f)
        {
            // A second fade-in request is ignored while one is running, so its duration and floor
            // cannot be changed mid-fade.
            if (fadeState == FadeState.FadeIn)
            {
                return;
            }

            this.fadeSeconds = fadeSeconds;
            this.fadeWaitSeconds = fadeWaitSeconds;
            // Zero, negative and above-one floors become 1, which GetFadeMinVolume then turns into
            // 0, so the default argument means a fade-in from silence. A floor of 0.3 stays 0.3.
            if (usedFadeInMinVolume <= 0.0f || MAX_VALUE < usedFadeInMinVolume)
            {
                usedFadeInMinVolume = MAX_VALUE;
            }

            // フェードインなので最低ボリュームまで上げる
            this.fadeMinVolume = this.GetFadeMinVolume(usedFadeInMinVolume);
            this.fadeMaxVolume = MAX_VALUE;

            // With a positive duration, the fade starts from the floor and Update raises it by
            // fadeMaxVolume / fadeSeconds per second; from 0.3 over 1 s, it reaches full volume
            // after 0.7 s. A duration of 0 or less skips the fade and plays at full level.
            if (fadeSeconds > 0.0f)
            {
                this.fadeState = FadeState.FadeIn;
                this.fadingVolume = this.fadeMinVolume;
            }
            else
            {
                this.fadeState = FadeState.nil;
                this.fadingVolume = this.fadeMaxVolume;
            }
        }

        /// <summary>
        /// フェードアウトの設定
        /// </summary>
        /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
        /// <param name="isStop">フェードアウト後再生を停止するかどうか</param>
        /// <param name="fadeOutMinVolume">フェードアウトで下げる最低音量</param>
        public void SetFadeOut(float fadeSeconds, bool isStop = true, float fadeOutMinVolume = 0.0f)
        {
            // A running fade-out is never replaced. A later call with a shorter duration, a
            // different floor or a different isStop has no effect until the current fade ends.
            if (this.fadeState == FadeState.FadeOutStop || this.fadeState == FadeState.FadeOut)
            {
                return;
            }

            this.fadeSeconds = fadeSeconds;
            // As in SetFadeIn, any floor outside the open range 0 to 1 ends up as 0, so the
            // default means a fade to silence.
            if (fadeOutMinVolume <= 0.0f || MAX_VALUE < fadeOutMinVolume)
            {
                fadeOutMinVolume = MAX_VALUE;
            }

            // 再生待機状態を解除
            this.isWaitingForPlay = false;

            // 再生停止するので予約リソース削除
            if (isStop)
            {
                // Clearing isWaitingForPlay above lets Update's not-playing branch release a
                // channel that was only waiting. With isStop, the queued successor is stopped as
                // well, so nothing starts after this sound.
                if (this.nextSound != null)
                {
                    this.nextSound.Stop();
                }
                this.nextSound = null;
            }

            // A fade-out that interrupts a fade-in starts from the level already reached and
            // always fades to 0, ignoring fadeOutMinVolume. Otherwise it starts from full level
            // and heads for the requested floor.
            if (this.fadeState == FadeState.FadeIn)
            {
                // フェードインしている場合は、逆フェードアウト
                this.fadeMinVolume = 0.0f;
                this.fadeMaxVolume = this.fadingVolume;
            }
            else
            {
                // フェードアウト状態にする
                this.fadeMinVolume = this.GetFadeMinVolume(fadeOutMinVolume);
                this.fadeMaxVolume = MAX_VALUE;
            }

            // If a fade-in is still in its delay, the sound is treated as not yet audible: the
            // delay is cleared and the duration forced to 0, so the branch below stops it at once.
            if (this.fadeWaitSeconds > 0.0f)
            {
                this.fadeWaitSeconds = 0.0f;
                fadeSeconds = 0.0f;
            }

            // Update subtracts fadeMaxVolume / fadeSeconds per second. A fade from full level over
            // 2 s therefore drops 0.5 per second, while a reversed fade-in from 0.4 over 2 s drops
            // only 0.2 per second and still takes 2 s.
            if (fadeSeconds > 0.0f)
            {
                if (isStop)
                {
                    this.fadeState = FadeState.FadeOutStop;
                }
                else
                {
                    this.fadeState = FadeState.FadeOut;
                }

                // フェードアウトなので最高ボリュームまで下げる
                this.fadingVolume = this.fadeMaxVolume;
            }
            else
            {
                // A zero or negative duration ends the sound immediately through Stop, whatever
                // isStop says.
                this.fadeState = FadeState.nil;
                this.fadingVolume = this.fadeMinVolume;
                this.Stop();
            }
        }

        /// <summary>
        /// 強制的なフェードアウトを設定
        /// </summary>
        /// <param name="fadeMaxVolume">現在の音量で上書きする値</param>
        /// <param name="remainingFadeSeconds">現在の残りのフェード時間</param>
        /// <param name="isStop">フェードアウト後再生を停止するかどうか</param>
        public void SetFadeOutOfForce(float fadeMaxVolume, float remainingFadeSeconds, bool isStop)
        {
            // Runs the normal fade-out setup first, then overwrites the starting level and the
            // fade state, so the fade continues from the level passed in rather than from full
            // volume.
            SetFadeOut(remainingFadeSeconds, isStop);

            this.fadeMaxVolume = fadeMaxVolume; // ボリューム値を現在の値で上書きして設定
            // The state is set explicitly, whatever SetFadeOut left it as, including nil when the
            // duration was 0 and the channel was already stopped.
            if (isStop)
            {
                this.fadeState = FadeState.FadeOutStop;
            }
            else
            {
                this.fadeState = FadeState.FadeOut;
            }
        }

        /// <summary>
        /// サウンド毎のアプデ処理
        /// </summary>
        public void Update()
        {
            // Per-frame work for one channel. Blank channels do nothing, so a pending volume flag
            // on them waits for the next Play.
            if (IsBlank())
            {
                return;
            }

            // Uses the same time-scale-independent step as GetFadeRemainingTime.
            float preDeltaTime = Time.deltaTime / Time.timeScale;
            // A start delay takes priority over everything else: no fade, end check or volume
            // write happens until it runs out. The private Play is then called without a start
            // position.
            if (this.waitSeconds > 0.0f)
            {
                this.waitSeconds -= preDeltaTime;
                if (this.waitSeconds <= 0.0f)
                {
                    Play();
                    this.waitSeconds = 0.0f;
                }
                return;
            }

            // PlayWaitingSound sets this fade delay to the time left before a scheduled start, so
            // the fade level holds still until the scheduled clip is audible.
            if (this.fadeWaitSeconds > 0.0f)
            {
                this.fadeWaitSeconds -= preDeltaTime;
                if (this.fadeWaitSeconds <= 0.0f)
                {
                    this.fadeWaitSeconds = 0.0f;
                }
                return;
            }

            // A source that isn't playing is released in two cases: it finished during a stopping
            // fade-out, or it has no successor queued and is not itself waiting for a predecessor.
            // A channel waiting for its start keeps its clip.
            if (this.IsPlaying() == false)
            {
                if (this.fadeState == FadeState.FadeOutStop
                    || (this.nextSound == null && this.isWaitingForPlay == false)
                    )
                {
                    // 再生終了している
                    this.Stop();
                }
            }
            else
            {
                if (this.fadeState == FadeState.FadeOut
                    || this.fadeState == FadeState.FadeOutStop)
                {
                    // フェードアウト中
                    float moveVolume = 0.0f;
                    // Worked example: fadeMaxVolume 1, fadeSeconds 1 and a 1/60 s frame subtract
                    // about 0.0167 each frame, so the floor is passed after about 60 frames.
                    moveVolume = preDeltaTime * (this.fadeMaxVolume / this.fadeSeconds);
                    this.fadingVolume -= moveVolume;
                    // The floor is detected only once the level drops below it. FadeOutStop then
                    // stops the channel; in either case the level is clamped to the floor and the
                    // fade ends, so a FadeOut to 0.3 keeps playing at 0.3.
                    if (this.fadingVolume < this.fadeMinVolume)
                    {
                        if (this.fadeState == FadeState.FadeOutStop)
                        {
                            // フェードアウト終了
                            this.Stop();
                        }

                        this.fadingVolume = this.fadeMinVolume;
                        this.fadeState = FadeState.nil;
                    }
                    // Every fade step flags a volume write, which SetVolume applies at the end of
                    // this Update.
                    this.isVolumeChange = true;
                }
                else if (this.fadeState == FadeState.FadeIn)
                {
                    // フェードイン中
                    float moveVolume = preDeltaTime * (this.fadeMaxVolume / this.fadeSeconds);
                    this.fadingVolume += moveVolume;
                    // Clamped to the top, after which the fade state returns to nil and the level
                    // stays fixed.
                    if (this.fadingVolume > this.fadeMaxVolume)
                    {
                        this.fadingVolume = this.fadeMaxVolume;
                        this.fadeState = FadeState.nil;
                    }
                    this.isVolumeChange = true;
                }

                // Looks about 15 frames ahead to catch the end of the clip before it happens; with
                // 1/60 s frames that is 0.25 s. The hand-off happens only when a successor is
                // queued and still waiting, so a channel with no successor is left alone.
                if (this.src != null && this.src.clip != null)
                {
                    // このフレーム内で再生終了してしまうかどうか
                    float willTime = this.src.time + (preDeltaTime * 15f);
                    // remainingClipSeconds becomes the delay passed to PlayScheduled, so the
                    // successor starts on the audio clock at the moment this clip runs out, not on
                    // the next frame.
                    if (this.src.clip.length <= willTime
                        && this.nextSound != null
                        && this.nextSound.IsWaitingForPlay
                        )
                    {
                        // 再生終了する直前

                        // 再生待機中の曲の再生開始までの秒数
                        float remainingClipSeconds = this.src.clip.length - this.src.time;

                        // フェードイン、アウト状態を次サウンドに引き継ぐ
                        float fadeSeconds = 0.0f;
                        // By default the successor starts without a fade, since fadeSeconds 0
                        // means full level; only a running fade-in or fade-out is carried over.
                        float fadeInMinVolume = 0.0f;
                        if (this.fadeState == FadeState.FadeOutStop || this.fadeState == FadeState.FadeOut)
                        {
                            // フェードアウト状態の引き継ぎならば、残りの再生時間で強制的にフェードアウトするように設定
                            this.nextSound.SetFadeOutOfForce(this.fadingVolume, this.fadeSeconds - remainingClipSeconds, true);
                        }
                        else if (this.fadeState == FadeState.FadeIn)
                        {
                            // フェードイン状態の引き継ぎならば、同じフェードアウト時間を引き継ぐ
                            fadeSeconds = this.GetFadeRemainingTime(this.fadeSeconds);

                            // フェードインの最低ボリュームも引き継ぐ
                            fadeInMinVolume = this.fadingVolume;
                        }


                        // 再生待機中を解除して、再生開始の設定
                        // この処理で現在再生中のテック名は、再生待機中の曲の名前で更新される
                        this.nextSound.PlayWaitingSound(remainingClipSeconds, fadeSeconds, fadeInMinVolume);

                        // 次予定を破棄
                        this.nextSound = null;
                    }
                }
            }

            // 音量の変更
            if (this.isVolumeChange)
            {
                // Writing the volume last means a fade step and an options change in the same
                // frame reach the AudioSource together.
                this.SetVolume();
            }
        }

        /// <summary>
        /// 再生
        /// </summary>
        /// <param name="timeSamples">サンプル値の設定、または、0でギャップレス処理を行った時間から再生</param>
        private void Play(float timeSamples = 0)
        {
            // A channel told to fade out and stop before its delay ran out never starts. Update
            // then releases it, because the source isn't playing and the state is FadeOutStop.
            if (this.fadeState == FadeState.FadeOutStop)
            {
                return;
            }

            // The volume is applied before playback so the first audible samples already use the
            // faded level.
            this.SetVolume();
            // A positive position resumes from that sample, as ResumeBGM does. Otherwise BGM skips
            // its first gaplessSamples samples, and other sounds start without a seek.
            if (0 < timeSamples)
            {
                this.src.timeSamples = (int)timeSamples;
            }
            else if (this.isBGM)
            {
                // ギャップレス処理：全てのBGMは冒頭に無音がコーティングされているため、その分を飛ばして再生する
                this.src.timeSamples = gaplessSamples;
            }

            this.src.Play();
        }

        /// <summary>
        /// 再生待機状態から再生処理を行う
        /// </summary>
        /// <param name="delaySeconds">再生開始までにかかる時間[s]</param>
        /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
        /// <param name="fadeInMinVolume">フェードインで最低のボリューム（0:1～100:0.01）, 0は指定できない設定（自動的に100にする）</param>
        public void PlayWaitingSound(float delaySeconds, float fadeSeconds, float fadeInMinVolume)
        {
            // Only a channel still marked as waiting can be started this way. SetFadeOut clears
            // the mark, so a successor that was faded out in the meantime stays silent.
            if (this.isWaitingForPlay == false)
            {
                return;
            }

            this.SetVolume();
            if (this.isBGM)
            {
                // ギャップレス処理：全てのBGMは冒頭に無音がコーティングされているため、その分を飛ばして再生する
                this.src.timeSamples = gaplessSamples;
            }

            // PlayScheduled takes an absolute time on AudioSettings.dspTime, so adding the delay
            // schedules the start delaySeconds from now with sample accuracy.
            this.src.PlayScheduled(delaySeconds + AudioSettings.dspTime);
            // The fade delay equals the scheduling delay, so Update keeps the fade frozen until
            // the clip is actually heard. With fadeSeconds 0 the clip plays at full level; a floor
            // carried over from the predecessor lets a fade-in continue where it left off.
            this.SetFadeIn(fadeSeconds, delaySeconds, fadeInMinVolume);

            this.isWaitingForPlay = false;
        }

        /// <summary>
        /// 再生している音を止める
        /// </summary>
        public void Stop()
        {
            // Stops the source, drops the clip so the channel counts as blank, and resets every
            // playback and fade field to the state Play expects. The queued nextSound is not
            // touched here.
            this.src.Stop();

            this.waitSeconds = 0.0f;
            this.fadeState = FadeState.nil;
            this.src.clip = null;

            this.volume = 1.0f;
            this.fadingVolume = 0.0f;
            this.fadeMinVolume = 0.0f;
            this.fadeMaxVolume = 0.0f;
            this.fadeSeconds = 0.0f;
            this.isBGM = false;
            this.isVoice = false;
            this.isVolumeChange = false;
            this.isWaitingForPlay = false;
        }

        /// <summary>
        /// 次に再生するサウンドチャネルを設定
        /// </summary>
        /// <param name="nextSound"></param>
        public void SetNextSoundChannel(SoundChannel nextSound)
        {
            // The link is one-way: this channel holds a reference to the successor and, in Update,
            // starts it and forgets it shortly before its own clip ends.
            this.nextSound = nextSound;
        }
    }

    /// <summary>
    /// ボイスBGMの状態
    /// </summary>
    private enum VOICE_BGM_STATE_TYPE {
        /// <summary>
        /// 何もなし
        /// </summary>
        STATE_NONE,

        /// <summary>
        /// BGMのフェードアウト待ち
        /// </summary>
        STATE_BGM_FADEOUT,

        /// <summary>
        /// フェードアウトしたBGMの処理
        /// </summary>
        STATE_BGM_IDLE,

        /// <summary>
        /// BGMのフェードイン待ち
        /// </summary>
        STATE_BGM_FADEIN,

        /// <summary>
        /// ボイス再生終了
        /// </summary>
        STATE_VOICE_FINISHED,
    }

    /// <summary>
    /// ボイスの状態
    /// </summary>
    private enum VOICE_STATE_TYPE {
        /// <summary>
        /// なし
        /// </summary>
        STATE_NONE,

        /// <summary>
        /// ボイス再生リクエスト
        /// </summary>
        STATE_REQUEST,

        /// <summary>
        /// ボイス再生中
        /// </summary>
        STATE_PLAYING,

        /// <summary>
        /// ボイス再生終了
        /// </summary>
        STATE_FINISHED,
    }


    /// <summary>
    /// インスタンス取得
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            // Set by the first Awake and never cleared here, so it is null until that Awake has
            // run.
            return SoundManager.instance;
        }
    }

    /// <summary>
    /// 起動
    /// </summary>
    void Awake()
    {
        // Persisting across scene loads keeps the channel pool and its playing sounds alive
        // through scene changes. Only the first instance becomes the singleton and builds
        // channels.
        DontDestroyOnLoad(this);
        
        if (instance == null)
        {       
            instance = this;

            // The child named SoundComponent serves as the template cloned for every channel, and
            // the clones are given the same name.
            Transform channelTransform = this.transform.FindChild("SoundComponent");
            instance.InitSound(channelTransform.gameObject);
        }
    }

    /// <summary>
    /// 開始時
    /// </summary>
    void Start()
    {
        // ボイスに関する初期化
        this.startVoiceBgmAction = this.OnStartVoiceBgmCallback;
        // The voice ducking callbacks are bound once here. UpdateVoiceBgmState calls them only
        // when they are non-null, so before Start runs the ducking state machine stays at
        // STATE_NONE.
        this.endVoiceBgmAction = this.OnEndVoiceBgmCallback;
        this.finishedVoiceBgmAction = this.OnFinishedVoiceBgmCallback;
        this.voiceStateType = VOICE_STATE_TYPE.STATE_NONE;
        this.voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_NONE;
        this.voiceBgmVolume = voiceBgmFadeSeconds;

        // Volumes are read once from the stored options at start and pushed to every channel.
        VolumeInitialize();
    }

    /// <summary>
    /// 音量の大きさを調整する - オプション設定から行う -
    /// </summary>
    /// <param name="volMaster">Master</param>
    /// <param name="volBGM">BGM</param>
    /// <param name="volSE">SE</param>
    public void VolumeChange(float volMaster, float volBGM, float volSE)
    {
        // The three volumes are static, so every SoundManager instance shares them, and all
        // channels apply them on their next SetVolume.
        volumeSE = volSE;
        volumeBGM = volBGM;
        volumeMaster = volMaster;
        // Only flags the channels; the values take effect on each channel's next Update or Play.
        ChangeVolume();
    }

    /// <summary>
    /// 音量初期設定
    /// </summary>
    public void VolumeInitialize()
    {
        float Master;
        float bgm;
        float se;
        OptionController.GetVolume(out Master, out bgm, out se);
        VolumeChange(Master, bgm, se);
    }

    /// <summary>
    /// アップデート
    /// </summary>
    void Update()
    {
        // Voice state runs first, so a BGM fade triggered by a voice is set up before the channels
        // advance in the same frame.
        UpdateVoiceProcess();

        // BGM channels advance before SE channels. Each channel's Update is independent, apart
        // from the hand-off to a queued successor in the same list.
        this._update(this.bgmSource);
        this._update(this.seSource);
    }

    /// <summary>
    /// アップデート処理
    /// </summary>
    /// <param name="sources">BGMまたはSEのチャネルリスト</param>
    private void _update(List<SoundChannel> sources)
    {
        foreach (SoundChannel channel in sources)
        {
            channel.Update();
        }
    }

    /// <summary>
    /// キャッシュ
    /// </summary>
    /// <param name="soundObject">サウンド対象</param>
    void InitSound(GameObject soundObject)
    {
        // Pool sizes come from the serialized counts at Awake time; changing SEChannels or
        // BGMChannels later does not resize the lists. When every channel of a kind is busy, new
        // sounds of that kind are dropped.
        for (int i = 0; i < this.SEChannels; i++)
        {
            this.seSource.Add(new SoundChannel(this.gameObject, soundObject));
        }

        for (int i = 0; i < this.BGMChannels; i++)
        {
            this.bgmSource.Add(new SoundChannel(this.gameObject, soundObject));
        }
    }

    /// <summary>
    /// ボイスを再生
    /// </summary>
    /// <param name="voiceId">outgame.bnbの voice_master テーブルの voice_id</param>
    /// <param name="voiceBgmVolume">ボイスBGM再生中のBGM音量</param>
    /// <param name="waitSeconds">ボイスBGM音量を下げた後、ボイスを再生するまでの時間</param>
    public void PlayVoice(int voiceId, float voiceBgmVolume = 1f, float waitSeconds = 0f)
    {
        this.voiceBgmVolume = voiceBgmVolume; // ボイスBGM音量の再設定
        // The voice name doubles as the SE asset name, so voices share the SE channel pool and the
        // SE volume.
        string voiceName = GetVoiceName(voiceId);
        // Full per-sound volume is passed; SetVolume applies the SE setting once.
        this.LoadSound(voiceName, null, null, MAX_VALUE, 0, waitSeconds, 0, false, false, true);
        this.voiceStateType = VOICE_STATE_TYPE.STATE_REQUEST; // リクエスト状態にする
    }

    /// <summary>
    /// ボイス名を取得
    /// </summary>
    /// <param name="voiceId">outgame.bnbの voice_master テーブルの voice_id</param>
    string GetVoiceName(int voiceId)
    {
        // ファイル名からの逆引き方法でサウンド再生
        string name = SoundManager.voiceIdentifier + voiceId.ToString(SoundManager.voiceIdDigit);
        // The six-zero format pads the ID with leading zeros, so voice ID 42 becomes
        // soundvoice_000042. IDs with more than six digits keep all their digits.
        return name;
    }

    /// <summary>
    /// サウンド再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    public void PlaySE(string name)
    {
        // Every PlaySE overload ends in LoadSound with no fade, no delay and no predecessor. A
        // missing volume means full volume, and a missing loop flag means play once.
        this.PlaySE(name, MAX_VALUE);
    }

    /// <summary>
    /// サウンド再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void PlaySE(string name, bool isLoop)
    {
        this.PlaySE(name, MAX_VALUE, isLoop);
    }

    /// <summary>
    /// サウンド再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="volume">ボリューム 0~1</param>
    public void PlaySE(string name, float volume)
    {
        // audioClipName is null for SE, so the implanted clip list is never matched and the clip
        // always comes from the asset loader.
        this.LoadSound(name, null, null, volume, 0, 0, 0, false, false);
    }

    /// <summary>
    /// サウンド再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="volume">ボリューム 0~1</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void PlaySE(string name, float volume, bool isLoop)
    {
        this.LoadSound(name, null, null, volume, 0, 0, 0, isLoop, false);
    }

    /// <summary>
    /// BGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    public void PlayBGM(string name, string audioClipName)
    {
        // Every PlayBGM overload starts from the default position with no fade, though _LoadSound
        // may still add a delay while another BGM is playing.
        this.PlayBGM(name, audioClipName, MAX_VALUE);
    }

    /// <summary>
    /// BGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void PlayBGM(string name, string audioClipName, bool isLoop)
    {
        this.PlayBGM(name, audioClipName, MAX_VALUE, isLoop);
    }

    /// <summary>
    /// BGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="volume">ボリューム 0~1</param>
    public void PlayBGM(string name, string audioClipName, float volume)
    {
        this._PlayBGM(name, audioClipName, volume, 0, 0, 0, false);
    }

    /// <summary>
    /// BGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="volume">ボリューム 0~1</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void PlayBGM(string name, string audioClipName, float volume, bool isLoop)
    {
        this._PlayBGM(name, audioClipName, volume, 0, 0, 0, isLoop);
    }

    /// <summary>
    /// フェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    public void PlayFadeInBGM(string name, string audioClipName)
    {
        // Fade-in overloads use DefaultFadeInSeconds unless a duration is given, and they fade up
        // from silence because no floor is passed.
        this._PlayBGM(name, audioClipName, MAX_VALUE, DefaultFadeInSeconds, 0, 0, false);
    }

    /// <summary>
    /// フェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void PlayFadeInBGM(string name, string audioClipName, bool isLoop)
    {
        this._PlayBGM(name, audioClipName, MAX_VALUE, DefaultFadeInSeconds, 0, 0, isLoop);
    }

    /// <summary>
    /// フェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    public void PlayFadeInBGM(string name, string audioClipName, float fadeSeconds)
    {
        this._PlayBGM(name, audioClipName, MAX_VALUE, fadeSeconds, 0, 0, false);
    }

    /// <summary>
    /// フェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void PlayFadeInBGM(string name, string audioClipName, float fadeSeconds, bool isLoop)
    {
        this._PlayBGM(name, audioClipName, MAX_VALUE, fadeSeconds, 0, 0, isLoop);
    }

    /// <summary>
    /// フェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    /// <param name="startTimeSamples">再生開始位置</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void PlayFadeInBGM(string name, string audioClipName, float fadeSeconds, float startTimeSamples, bool isLoop)
    {
        // This is the only fade-in overload that takes a start position. It goes through the
        // eight-argument _PlayBGM with no predecessor, so it behaves like the others except that
        // it seeks to startTimeSamples when that is above 0.
        this._PlayBGM(name, audioClipName, null, MAX_VALUE, fadeSeconds, 0, startTimeSamples, isLoop);
    }

    /// <summary>
    /// 一定時間待機してからBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    public void WaitPlayBGM(string name, string audioClipName, float waitSeconds)
    {
        // With a positive wait, _LoadSound keeps the given delay and does not add the automatic
        // delay for a playing BGM.
        this._PlayBGM(name, audioClipName, MAX_VALUE, 0, waitSeconds, 0, false);
    }

    /// <summary>
    /// 一定時間待機してからBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void WaitPlayBGM(string name, string audioClipName, float waitSeconds, bool isLoop)
    {
        this._PlayBGM(name, audioClipName, MAX_VALUE, 0, waitSeconds, 0, isLoop);
    }

    /// <summary>
    /// 一定時間待機してからフェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    public void WaitPlayFadeInBGM(string name, string audioClipName, float waitSeconds)
    {
        // Combines the delay with a fade-in. The fade advances only after Update starts the clip
        // at the end of waitSeconds, because Update returns early while the delay runs.
        this._PlayBGM(name, audioClipName, MAX_VALUE, DefaultFadeInSeconds, waitSeconds, 0, false);
    }

    /// <summary>
    /// 一定時間待機してからフェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void WaitPlayFadeInBGM(string name, string audioClipName, float waitSeconds, bool isLoop)
    {
        this._PlayBGM(name, audioClipName, MAX_VALUE, DefaultFadeInSeconds, waitSeconds, 0, isLoop);
    }

    /// <summary>
    /// 一定時間待機してからフェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    public void WaitPlayFadeInBGM(string name, string audioClipName, float fadeSeconds, float waitSeconds)
    {
        this._PlayBGM(name, audioClipName, MAX_VALUE, fadeSeconds, waitSeconds, 0, false);
    }

    /// <summary>
    /// 一定時間待機してからフェードインしながらBGM再生
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    public void WaitPlayFadeInBGM(string name, string audioClipName, float fadeSeconds, float waitSeconds, bool isLoop)
    {
        this._PlayBGM(name, audioClipName, MAX_VALUE, fadeSeconds, waitSeconds, 0, isLoop);
    }

    /// <summary>
    /// BGM再生_現在再生中のBGMの後に再生を予約する場合（ギャップレス処理）
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    public void PlayBGMNext(string name, string audioClipName, string connectAudioClipName, bool isLoop)
    {
        // The new clip is loaded into its own channel, marked as waiting, and then linked behind
        // the channel holding connectAudioClipName, which starts it when its own clip ends.
        this._PlayBGM(name, audioClipName, connectAudioClipName, MAX_VALUE, 0, 0, 0, isLoop);
    }

    /// <summary>
    /// BGM再生_先頭からボリューム設定ありorなし、ループ再生する、しない
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="volume">ボリューム 0~1</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    /// <param name="startTimeSamples">再生開始位置</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    private void _PlayBGM(string name, string audioClipName, float volume, float fadeSeconds, float waitSeconds, float startTimeSamples, bool isLoop)
    {
        // isBGM true selects the BGM pool, the BGM volume and the gapless start.
        this.LoadSound(name, audioClipName, null, volume, fadeSeconds, waitSeconds, startTimeSamples, isLoop, true);
    }

    /// <summary>
    /// 前の音楽終了に合わせて音楽再生_先頭からボリューム設定ありorなし、ループ再生する、しない
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="prevAudioClipName">再生中のAudioClip名</param>
    /// <param name="volume">ボリューム 0~1</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    /// <param name="startTimeSamples">再生開始位置</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    private void _PlayBGM(string name, string audioClipName, string prevAudioClipName, float volume, float fadeSeconds, float waitSeconds, float startTimeSamples, bool isLoop)
    {
        this.LoadSound(name, audioClipName, prevAudioClipName, volume, fadeSeconds, waitSeconds, startTimeSamples, isLoop, true);
    }

    /// <summary>
    /// サウンド ロード
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="audioClipName">AudioClip名</param>
    /// <param name="volume">ボリューム 0~1</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    /// <param name="startTimeSamples">再生開始位置</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    /// <param name="isBGM">BGMかどうか</param>
    private void LoadSound(string name, string audioClipName, string prevAudioClipName, float volume, float fadeSeconds, float waitSeconds, float startTimeSamples, bool isLoop, bool isBGM, bool isVoice = false)
    {
        // 内部に埋め込まれている音楽は、先に音楽ファイルを探索する
        AudioClip audio = GetImplantAudioClip(audioClipName);
        // Implanted clips are matched by exact audioClipName and played at once, without going
        // through the asset loader.
        if (audio != null)
        {
            // 内部に埋め込まれているならば、再生する
            this._LoadSound(audio, audioClipName, prevAudioClipName, volume, fadeSeconds, waitSeconds, startTimeSamples, isLoop, isBGM, false);
        }
        else
        {
            // 外部から読み込む
            if (isBGM)
            {
                // For BGM the loader reports both the clip and its name, and that reported name is
                // what the channel is later found and linked by.
                GameModel.Current.AssetLoader.GetSoundBgm(name, audioClipName, (a, n) => this._LoadSound(a, n, prevAudioClipName, volume, fadeSeconds, waitSeconds, startTimeSamples, isLoop, isBGM));
            }
            else if (isVoice)
            {
                // Voices and SEs load the same way, by name; the only difference is the isVoice
                // flag, which marks the channel for the ducking logic.
                GameModel.Current.AssetLoader.GetSoundSe(name, a => this._LoadSound(a, name, prevAudioClipName, volume, fadeSeconds, waitSeconds, startTimeSamples, isLoop, isBGM, isVoice));
            }
            else
            {
                GameModel.Current.AssetLoader.GetSoundSe(name, a => this._LoadSound(a, name, prevAudioClipName, volume, fadeSeconds, waitSeconds, startTimeSamples, isLoop, isBGM));
            }
        }
    }

    /// <summary>
    /// 事前キャッシュ：SEのAudioClip
    /// </summary>
    public void PreloadSe(string name, Action completedFunc) {
        // completedFunc runs from the loader's callback, and the clip it delivers is ignored.
        GameModel.Current.AssetLoader.GetSoundSe(name, a => completedFunc());
    }

    /// <summary>
    /// 事前キャッシュ：ボイスのAudioClip
    /// </summary>
    public void PreloadVoice(int voiceId, Action completedFunc) {
        // Uses the same name mapping as PlayVoice, so a preloaded voice matches the later play
        // request.
        string voiceName = GetVoiceName(voiceId);
        this.PreloadSe(voiceName, completedFunc);
    }

    /// <summary>
    /// 事前キャッシュ：特定のカテゴリのボイスリソース
    /// </summary>
    public void PreloadVoiceCategory(int? cardNumber, int? categoryId, Action completedFunc) {
        // Completion is counted across all preload callbacks, and completedFunc fires when the
        // count reaches the list size. It fires immediately when the list is null or empty.
        int voiceDataCount = 0;
        var voiceList = GameModel.Current.Master.GetVoiceInfoList(cardNumber, categoryId);
        if (voiceList == null || (voiceList != null && voiceList.Count <= 0)) {
            // データがない
            completedFunc();
            return;
        }

        foreach (var data in voiceList) {
            // サウンドのキャッシュ
            this.PreloadVoice(data.VoiceId, () => {
                // One counter is shared by every closure. With three voices, the third callback to
                // arrive, in whatever order, brings the count to 3 and triggers completion.
                voiceDataCount++;
                if (voiceList.Count <= voiceDataCount) {
                    // キャッシュ完了
                    completedFunc();
                }
            });
        }
    }

    /// <summary>
    /// サウンド ロード 後の処理
    /// </summary>
    /// <param name="audio">AudioClip</param>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="volume">ボリューム 0~1</param>
    /// <param name="fadeSeconds">フェードインに掛かる時間[s]</param>
    /// <param name="waitSeconds">音楽が再生されるまでかかる秒数</param>
    /// <param name="startTimeSamples">再生開始位置</param>
    /// <param name="isLoop">ループ再生するかどうか</param>
    /// <param name="isBGM">BGMかどうか</param>
	private void _LoadSound(AudioClip audio, string name, string prevName, float volume, float fadeSeconds, float waitSeconds, float startTimeSamples, bool isLoop, bool isBGM, bool isVoice = false)
    {
        // A channel already holding the same clip name is restarted; otherwise the first blank one
        // is used. When every channel in the pool is busy, the sound is silently dropped.
        SoundChannel channel = GetBlankChannel(name, (!isBGM) ? this.seSource : this.bgmSource);
        if (channel != null)
        {
            // The automatic delay applies only to BGM that neither follows a queued predecessor
            // nor has its own wait.
            if (isBGM && prevName == null && waitSeconds <= 0)
            {
                // BGM再生の指定時点で、次再生予定の曲がなく
                // 待ち時間の指定が行われていない場合
                // かつ他に現在再生されているBGMが存在しているならば
                // 次の再生のために待機秒数をフェードアウト時間とブランク時間から決める
                float fadeRemainingTime = this.DefaultFadeOutSeconds;

                // GetPlayingChannel overwrites the default through its out parameter and returns
                // true only when some BGM is playing with a positive remaining fade time. For
                // example, 0.5 s left gives a wait of 0.5 + fadeBlankTime = 0.56 s. This only
                // delays the new BGM; it does not fade out the playing one.
                if (GetPlayingChannel(this.bgmSource, out fadeRemainingTime))
                {
                    waitSeconds = fadeRemainingTime + fadeBlankTime;
                }
            }

            // Naming a predecessor marks the channel as waiting, so Play does not start it and
            // Update does not release it while it waits.
            channel.Play(audio, volume, fadeSeconds, waitSeconds, startTimeSamples, isLoop, (prevName != null), isBGM, isVoice);
            if (prevName != null)
            {
                // Linking happens after Play, so the new channel already holds its clip name and
                // GetChannel can find it. If no channel holds prevName, the new channel stays
                // loaded and silent until something fades it out.
                this._ConnectSoundChannel(prevName, name, isBGM, isVoice);
            }
        }
    }

    /// <summary>
    /// 再生しているサウンドは再生し終わると持つ次チャンネルを持つ状態に設定
    /// </summary>
    /// <param name="baseName">再生中か再生しようとしているサウンドチャネル名</param>
    /// <param name="nextName">再生しようとしているサウンドチャネル名</param>
    /// <param name="isBGM">BGMかどうか。違うならSE扱いのサウンド</param>
    private void _ConnectSoundChannel(string baseName, string nextName, bool isBGM, bool isVoice = false)
    {
        // Both ends are looked up by clip name in the same pool; if either is missing, nothing is
        // linked.
        SoundChannel baseChannel = GetChannel(baseName, (!isBGM) ? this.seSource : this.bgmSource);
        SoundChannel nextChannel = GetChannel(nextName, (!isBGM) ? this.seSource : this.bgmSource);

        // BGMで次に流す曲の予約の場合
        if (baseChannel != null && nextChannel != null)
        {
            // 再生終了時に状態を次チャンネルに設定
            baseChannel.SetNextSoundChannel(nextChannel);
        }
    }

    /// <summary>
    /// サウンドを改めて長なすことなくチャネルを取得
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="sources">BGMまたはSEのチャネルリスト</param>
    /// <returns>探し出すサウンドチャネル</returns>
    private SoundChannel GetChannel(string name, List<SoundChannel> sources)
    {
        // Empty names and null pools find nothing, which lets callers pass a null clip name.
        if (string.IsNullOrEmpty(name) || sources == null)
        {
            return null;
        }

        // 再生中のsoundかを調べる
        foreach (SoundChannel channel in sources)
        {
            // Names compare case-insensitively using invariant rules, and blank channels are
            // skipped. The first match wins, so when two channels hold the same clip only the
            // earlier one is found.
            if (channel.GetName().ToLowerInvariant() == name.ToLowerInvariant() && !channel.IsBlank())
            {
                return channel;
            }
        }

        return null;
    }

    /// <summary>
    /// サウンドを改めて長なすことなくチャネルを取得
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <returns>探し出すサウンドチャネル</returns>
    private SoundChannel GetChannel(string name)
    {
        // BGM channels are searched before SE channels, so a name present in both pools resolves
        // to the BGM channel.
        SoundChannel result = this.GetChannel(name, this.bgmSource);
        if (result == null)
        {
            result = this.GetChannel(name, this.seSource);
        }
        return result;
    }

    /// <summary>
    /// 空き（再生中でない）のサウンドチャネルを取得
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="sources">BGMまたはSEのチャネルリスト</param>
    /// <returns>空きのサウンドチャネル</returns>
	private SoundChannel GetBlankChannel(string name, List<SoundChannel> sources)
    {
        // 再生中のsoundかを調べる
        SoundChannel result = null;
		// Looking up the name first means replaying a sound that is already loaded restarts it in
		// its own channel instead of layering a second copy.
		result = GetChannel(name, sources);
		
        if (result == null)
        {
            // 空きチャネルを取得する
            foreach (SoundChannel channel in sources)
            {
                if (channel.IsBlank())
                {
                    result = channel;
                    break;
                }
            }
        }

        // Blank
        if (result != null)
        {
            // Stop resets the chosen channel, whether reused or blank, so Play starts from a known
            // state. For a reused channel, this cuts the old playback immediately.
            result.Stop();
        }

        return result;
    }

    /// <summary>
    /// 現在再生しているサウンドチャネルの取得
    /// </summary>
    /// <param name="sources">BGMまたはSEのチャネルリスト</param>
    /// <param name="outFadeRemainingTime">フェードの残り時間を受け取る変数</param>
    /// <returns>現在再生しているサウンドチャネルが1つでも存在しているかどうか</returns>
    private bool GetPlayingChannel(List<SoundChannel> sources, out float outFadeRemainingTime)
    {
        // Takes the largest remaining fade time across every playing channel in the list, so the
        // new BGM waits for the slowest fade.
        bool result = false;
        float fadeRemainingTime = 0.0f;

        // 再生中のsoundかを調べる
        foreach (SoundChannel channel in sources)
        {
            // A channel playing without a fade gives 0, so it counts as playing but adds no wait.
            if (channel.IsPlaying())
            {
                // フェード時間を考慮して再生中BGMの残りの時間を最も大きい値に更新して受け取る
                float tempFadeRemainingTime = channel.GetFadeRemainingTime(this.DefaultFadeOutSeconds);
                if (fadeRemainingTime < tempFadeRemainingTime)
                {
                    fadeRemainingTime = tempFadeRemainingTime;
                }

                result = true;
            }
        }

        // 遷移処理の中で、fadeRemainingTimeがマイナスになることがあるのでここで調整
        if (result && fadeRemainingTime <= 0.0f)
        {
            // Turns the case where every playing channel reports 0 or less into false, so the
            // caller adds no wait; outFadeRemainingTime still carries the computed value.
            result = false;
        }

        outFadeRemainingTime = fadeRemainingTime;
        return result;
    }

    /// <summary>
    /// サウンド停止
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    public void Stop(string name)
    {
        // A zero duration makes SetFadeOut stop the channel at once.
        this._stop(name, 0);
    }

    /// <summary>
    /// フェードアウトしながらサウンド停止
    /// </summary>
    public void StopAndFadeOut(string name)
    {
        this._stop(name, this.DefaultFadeOutSeconds);
    }

    /// <summary>
    /// フェードアウトしながらサウンド停止
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
    public void StopAndFadeOut(string name, float fadeSeconds)
    {
        this._stop(name, fadeSeconds);
    }

    /// <summary>
    /// サウンド停止
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
    private void _stop(string name, float fadeSeconds)
    {
        // 再生中のsoundかを調べる
        SoundChannel channel = this.GetChannel(name);
        // Only the first channel found by name is affected, with the BGM pool searched first; with
        // no match the call does nothing.
        if (channel != null)
        {
            // 再生中だったら再生停止
            channel.SetFadeOut(fadeSeconds);
        }
    }

    /// <summary>
    /// 再生中の効果音すべて停止
    /// </summary>
    public void StopAllSE()
    {
        this._stopAll(0, this.seSource);
    }

    /// <summary>
    /// フェードアウトしながら再生中の効果音すべて停止
    /// </summary>
    public void StopAndFadeOutAllSE()
    {
        this._stopAll(this.DefaultFadeOutSeconds, this.seSource);
    }

    /// <summary>
    /// 再生中の効果音すべて停止
    /// </summary>
    /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
    public void StopAllSE(float fadeSeconds)
    {
        this._stopAll(fadeSeconds, this.seSource);
    }

    /// <summary>
    /// 再生中のBGMすべてを止める
    /// </summary>
    public void StopAllBGM()
    {
        this._stopAll(0, this.bgmSource);
    }

    /// <summary>
    /// フェードアウトしながら再生中のBGMすべて停止
    /// </summary>
    public void StopAndFadeOutAllBGM()
    {
        this._stopAll(this.DefaultFadeOutSeconds, this.bgmSource);
    }

    /// <summary>
    /// 再生中のBGMすべてを止める
    /// </summary>
    /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
    public void StopAllBGM(float fadeSeconds)
    {
        this._stopAll(fadeSeconds, this.bgmSource);
    }

    /// <summary>
    /// サウンドをすべて停止
    /// </summary>
    public void StopAll()
    {
        // SE first, then BGM; both stop immediately.
        StopAllSE();
        StopAllBGM();
    }

    /// <summary>
    /// フェードアウトしながらサウンドすべて停止
    /// </summary>
    public void StopAndFadeAll()
    {
        // Both use DefaultFadeOutSeconds.
        StopAndFadeOutAllSE();
        StopAndFadeOutAllBGM();
    }

    /// <summary>
    /// サウンドをすべて停止
    /// </summary>
    /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
    public void StopAll(float fadeSeconds)
    {
        StopAllSE(fadeSeconds);
        StopAllBGM(fadeSeconds);
    }

    /// <summary>
    /// サウンド停止
    /// </summary>
    /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
    /// <param name="sources">BGMまたはSEのチャネルリスト</param>
    private void _stopAll(float fadeSeconds, List<SoundChannel> sources)
    {
        // Applies the fade-out to every channel in the list, blank ones included. A blank
        // channel's Update returns early, and its next Play resets it through Stop. Waiting
        // channels are released too, because SetFadeOut clears their waiting mark.
        foreach (SoundChannel channel in sources)
        {
            channel.SetFadeOut(fadeSeconds);
        }
    }

    /// <summary>
    /// BGMの再生の切り替え
    /// </summary>
    /// <param name="introName">プレハブファイル名_導入</param>
    /// <param name="loopName">プレハブファイル名_メイン</param>
    public void StopDifferentNameOfBGM(string introName, string loopName)
    {

        // Names compare case-insensitively. Every loaded BGM channel other than the two given
        // fades out over DefaultFadeOutSeconds and stops, including channels only waiting for a
        // predecessor.
        foreach (SoundChannel channel in this.bgmSource)
        {
            if (channel.IsBlank() == false && channel.GetName().ToLowerInvariant() != introName.ToLowerInvariant() && channel.GetName().ToLowerInvariant() != loopName.ToLowerInvariant())
            {
                //既に他の音楽が掛かっていてかつ今回生成した音楽でない場合は停止
                channel.SetFadeOut(DefaultFadeOutSeconds);
            }
        }
    }

    /// <summary>
    /// ボイスを強制終了する
    /// </summary>
    /// <param name="fadeSeconds">フェードにかかる時間[s]</param>
    public void StopVoiceForcibly(float fadeSeconds)
    {
        // ボイスチャネルの検索
        foreach (SoundChannel channel in this.seSource) {
            // Only channels flagged as voice when their clip was loaded are faded; with
            // fadeSeconds 0 they stop at once.
            if (channel.IsVoice) {
                // ボイスだったら再生停止
                channel.SetFadeOut(fadeSeconds);
            }
        }

        // The range check relies on the enum declaration order, with STATE_BGM_FADEOUT before
        // STATE_BGM_IDLE, so reordering the enum changes which states it covers. In that range,
        // marking the voice finished lets STATE_BGM_IDLE start the normal fade-back on the next
        // frame.
        if (VOICE_BGM_STATE_TYPE.STATE_BGM_FADEOUT <= this.voiceBgmStateType
            && this.voiceBgmStateType <= VOICE_BGM_STATE_TYPE.STATE_BGM_IDLE) {
            // 既にBGMがフェードアウトしている状態ならば、ボイスフェードアウトとBGM状態をボイス終了後状態に強制的に設定する
            this.voiceStateType = VOICE_STATE_TYPE.STATE_FINISHED;
            this.voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_BGM_IDLE;
        }
        else {
            // ボイスのコントロール状態のみ終了状態に設定
            this.voiceStateType = VOICE_STATE_TYPE.STATE_NONE;
            // In any other state the BGM was not lowered by this cycle, so the machine skips the
            // fade-in and runs the finished callback on the next frame.
            this.voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_VOICE_FINISHED; // このステートからフェードイン処理に移行する
        }
    }

    /// <summary>
    /// 現在再生中のBGMが存在するかどうか
    /// </summary>
    /// <returns>現在再生中のBGMが存在するかどうか</returns>
    public bool IsPlayingBGM()
    {
        // Only the boolean is used; the out value is discarded.
        float outFadeRemainingTime = this.DefaultFadeOutSeconds;
        // The result is true while any BGM channel is playing, whether or not a fade is in
        // progress.
        bool result = GetPlayingChannel(this.bgmSource, out outFadeRemainingTime) || this.bgmSource.Exists(c => c.IsPlaying());
        return result;
    }

    /// <summary>
    /// ボイスが再生中かどうか
    /// </summary>
    /// <param name="voiceId">outgame.bnbの voice_master テーブルの voice_id</param>
    /// <returns>再生中かどうか</returns>
    public bool IsPlayingVoice(int voiceId)
    {
        // Voice names map as in PlayVoice, so this also reports true while the voice clip is still
        // loading.
        string voiceName = GetVoiceName(voiceId);
        return this.IsPlaying(voiceName);
    }

    /// <summary>
    /// 再生中のボイスを探す
    /// </summary>
    /// <returns>再生中のボイスが見つかったかどうか</returns>
    private bool CheckPlayingVoice()
    {
        // Walks only the SE pool, since voices load as SEs. A voice channel counts while its clip
        // is loading or its source is playing.
        bool result = false;

        // チャネルからボイスのみ設定されているチャネルを探す
        foreach (SoundChannel channel in this.seSource) {
            string channelName = channel.GetName();

            // The loader is queried for every channel's name, blank ones included, but the result
            // matters only for voice channels.
            bool isLoading = GameModel.Current.AssetLoader.IsLoading(channelName);
            if (channel.IsVoice) {
                // ボイスならば
                if (isLoading || channel.IsPlaying()) {
                    // ロード中 or 再生中
                    result = true;
                    break;
                }
            }
        }
        
        return result;
    }

    /// <summary>
    /// ボイスBGMのフェードアウト、フェードインを行う
    /// </summary>
    private void UpdateVoiceProcess()
    {
        bool isPlayingVoice = this.CheckPlayingVoice(); // ボイスが再生中かどうか

        // BGM 再生状態の更新 > ボイス 再生状態の更新
        this.UpdateVoiceState(this.voiceBgmStateType, isPlayingVoice);
        // Each update reads the other machine's state. The voice state sees the BGM state from the
        // previous frame, while the BGM state sees the voice state just updated, so each machine
        // advances at most one step per frame.
        this.UpdateVoiceBgmState(this.voiceStateType);
    }

    /// <summary>
    /// ボイスとボイス再生中のBGM状態の状態遷移
    /// </summary>
    /// <param name="voiceBgmState">現在のボイスBGMの状態</param>
    /// <param name="isPlayingVoice">ボイスが再生中かどうか</param>
    private void UpdateVoiceState(VOICE_BGM_STATE_TYPE voiceBgmState, bool isPlayingVoice)
    {
        // Normal path: PlayVoice sets STATE_REQUEST, which becomes STATE_PLAYING once a voice is
        // found playing or loading, then STATE_FINISHED when none is. A request whose voice never
        // shows up stays in STATE_REQUEST until StopVoiceForcibly moves it on.
        switch (this.voiceStateType) {
            case VOICE_STATE_TYPE.STATE_REQUEST:
                if (isPlayingVoice) {
                    // 再生中に状態遷移
                    this.voiceStateType = VOICE_STATE_TYPE.STATE_PLAYING;
                }
                break;

            case VOICE_STATE_TYPE.STATE_PLAYING:
                if (isPlayingVoice == false) {
                    // ボイスが見つかるまでの間に状態遷移
                    this.voiceStateType = VOICE_STATE_TYPE.STATE_FINISHED;
                }
                break;

            case VOICE_STATE_TYPE.STATE_FINISHED:
                // STATE_FINISHED waits for the BGM side to reach STATE_VOICE_FINISHED, one frame
                // after the fade-in is started, before returning to STATE_NONE.
                if (voiceBgmState == VOICE_BGM_STATE_TYPE.STATE_VOICE_FINISHED) {
                    // ボイスBGMの状態がボイス終了状態に遷移していたらボイスの状態をなしにする
                    // ※ボイス終了状態は、BGMのフェードインを待たずボイス終了直後に遷移するので、
                    // フェードイン状態へ移行する
                    this.voiceStateType = VOICE_STATE_TYPE.STATE_NONE;
                }
                break;
        }
    }

    /// <summary>
    /// ボイスBGMのフェードアウトとフェードインのコントロール
    /// </summary>
    /// <param name="voiceState">現在のボイスの状態</param>
    private void UpdateVoiceBgmState(VOICE_STATE_TYPE voiceState)
    {
        // Any voice state other than STATE_NONE starts the duck: the start callback fades playing
        // BGM down to voiceBgmVolume without stopping it, and the state moves on.
        switch (this.voiceBgmStateType) {
            case VOICE_BGM_STATE_TYPE.STATE_NONE:
                if (voiceState != VOICE_STATE_TYPE.STATE_NONE) {
                    // 開始合図が設定されていたら、
                    if (this.startVoiceBgmAction != null) {
                        this.startVoiceBgmAction();
                        this.voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_BGM_FADEOUT; // フェードアウト状態に遷移
                    }
                }
                break;

            // STATE_BGM_FADEOUT lasts a single frame; the machine does not wait for the BGM fade
            // itself to finish.
            case VOICE_BGM_STATE_TYPE.STATE_BGM_FADEOUT:
                // BGMフェードアウト後、状態の遷移
                this.voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_BGM_IDLE;
                break;

            case VOICE_BGM_STATE_TYPE.STATE_BGM_IDLE:
                // The BGM stays lowered here until the voice side reports STATE_FINISHED, and then
                // the end callback starts raising it.
                if (voiceState == VOICE_STATE_TYPE.STATE_FINISHED) {
                    // 終了合図が設定されていたら、
                    if (this.endVoiceBgmAction != null) {
                        this.endVoiceBgmAction();
                    }
                    this.voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_BGM_FADEIN; // フェードイン状態に遷移
                }
                break;

            // Like STATE_BGM_FADEOUT, this state lasts one frame, however long the BGM fade takes.
            case VOICE_BGM_STATE_TYPE.STATE_BGM_FADEIN:
                // BGMフェードイン後、状態の遷移
                this.voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_VOICE_FINISHED;
                break;

            // The finished callback runs once per cycle, after which the machine is ready for the
            // next voice request.
            case VOICE_BGM_STATE_TYPE.STATE_VOICE_FINISHED:
                // 全処理終了前に、
                if (this.finishedVoiceBgmAction != null) {
                    // 完了メソッドをコールする
                    this.finishedVoiceBgmAction();
                }
                this.voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_NONE; // 何もない状態に遷移
                break;
        }
    }

    /// <summary>
    /// ボイス再生開始時のメソッド
    /// </summary>
    private void OnStartVoiceBgmCallback()
    {
        // Fades only playing channels, over voiceBgmFadeSeconds, with isStop false so the BGM
        // keeps playing at the lowered floor. A value of 0.3 lowers it to 0.3, while 1, the
        // PlayVoice default, is mapped by SetFadeOut to a floor of 0, which means a fade to
        // silence.
        this.FadeOutBgm(voiceBgmFadeSeconds, false, this.voiceBgmVolume);
    }

    /// <summary>
    /// ボイス再生終了時のメソッド
    /// </summary>
    private void OnEndVoiceBgmCallback()
    {
        // Raises the BGM from the same floor it was lowered to; with 0.3 and a 1 s fade it climbs
        // to full level in 0.7 s. A value of 1 becomes a floor of 0 here as well, matching the
        // fade to silence.
        this.FadeInBgm(voiceBgmFadeSeconds, this.voiceBgmVolume);
    }

    /// <summary>
    /// ボイスBGMの処理完了時のメソッド
    /// </summary>
    private void OnFinishedVoiceBgmCallback()
    {
        this.voiceBgmVolume = voiceBgmFadeSeconds;
    }

    /// <summary>
    /// サウンドが再生されているかどうか
    /// </summary>
    /// <param name="name">プレハブファイル名</param>
    /// <returns>再生されているかどうか</returns>
    public bool IsPlaying(string name)
    {
        bool result = false;

        // A sound counts as playing while the loader still reports its name as loading, or while
        // any channel in either pool holds its clip, even if that channel is only waiting or its
        // source has finished.
        result = GameModel.Current.AssetLoader.IsLoading(name);

        // 再生中のsoundかを調べる
        if (!result && GetChannel(name) != null)
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// BGMをフェードインさせる
    /// </summary>
    /// <param name="fadeTime">フェードにかかる時間[s]</param>
    /// <param name="usedFadeOutVolume">前のボリューム値を引き継ぐ場合</param>
    public void FadeInBgm(float fadeTime, float usedFadeOutVolume = 0)
    {
        // Only channels whose source is playing are affected; waiting or delayed BGM keeps its own
        // fade settings.
        foreach (SoundChannel bgmSource in this.bgmSource)
        {
            if (bgmSource.IsPlaying())
            {
                bgmSource.SetFadeIn(fadeTime, 0, usedFadeOutVolume);
            }
        }
    }

    /// <summary>
    /// BGMをフェードアウトさせる
    /// </summary>
    /// <param name="fadeTime">フェードにかかる時間[s]</param>
    /// <param name="isStop">フェードアウト後再生を停止するかどうか</param>
    public void FadeOutBgm(float fadeTime, bool isStop = true, float fadeOutMinVolume = 0.0f)
    {
        // isStop defaults to true, so without further arguments the BGM stops at the end of the
        // fade.
        foreach (SoundChannel bgmSource in this.bgmSource)
        {
            if (bgmSource.IsPlaying())
            {
                bgmSource.SetFadeOut(fadeTime, isStop, fadeOutMinVolume);
            }
        }
    }

    /// <summary>
    /// 音量変更
    /// </summary>
    public void ChangeVolume()
    {
        // BGM
        foreach (SoundChannel channel in this.bgmSource)
        {
            // Flags every channel, blank ones included; a blank channel applies the volume when
            // its next Play calls SetVolume.
            channel.SetVolumeChange();
        }

        // SE
        foreach (SoundChannel channel in this.seSource)
        {
            channel.SetVolumeChange();
        }
    }

    /// <summary>
    /// 実装済みのオーディオクリップを検索して取得する
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private AudioClip GetImplantAudioClip(string name)
    {
        // Implanted clips are matched by exact, case-sensitive name, unlike the case-insensitive
        // channel lookup; a null or empty name skips the search.
        if (string.IsNullOrEmpty(name) || (this.implantAudioClip == null))
        {
            return null;
        }

        foreach (AudioClip audioClip in this.implantAudioClip)
        {
            if (audioClip.name == name)
            {
                return audioClip;
            }
        }

        return null;
    }

    /// <summary>
    /// BGMを一時停止
    /// </summary>
    public void SuspendBGM()
    {
        // Saves only the first BGM channel that holds a clip, in the form clipname,timeSamples,
        // for example clipname,44100.
        string suspendInfo = string.Empty; // 「BGMファイル名,再生位置」の形式で代入
		foreach(SoundChannel channel in this.bgmSource){
			if(string.IsNullOrEmpty(channel.BgmNameThatIsPlaying) == false){
                suspendInfo = channel.BgmNameThatIsPlaying + suspendBgmInfoSplit + System.Convert.ToString(channel.TimeSamplesThatIsPlaying);
				break;
			}
		}

        // The key is written only when some BGM was loaded, so an older saved entry stays in place
        // when nothing was loaded. Every sound is then stopped immediately, whether or not
        // anything was saved.
        if (string.IsNullOrEmpty(suspendInfo) == false) {
            PlayerPrefs.SetString("SuspendBGMInfo", suspendInfo);
        }

        // 全サウンドを停止
        this.StopAll();
    }

    /// <summary>
    /// BGMを再開
    /// </summary>
    public void ResumeBGM()
    {
        SoundController.Initialize(); // 前のBGM名を保持するメンバを初期化する
        string suspendInfo = string.Empty; // 「BGMファイル名,再生位置」の形式で代入

        // Nothing happens without a saved entry. The entry is deleted once read, so a second
        // ResumeBGM finds nothing.
        if (PlayerPrefs.HasKey("SuspendBGMInfo")) {
            suspendInfo = PlayerPrefs.GetString("SuspendBGMInfo");
            // Splits on the comma, so the saved text must have the form SuspendBGM writes; without
            // the separator, reading index 1 below throws.
            string[] suspendInfoArray = suspendInfo.Split(suspendBgmInfoSplit.ToCharArray());

			float suspendBgmTimeSamples = float.Parse( suspendInfoArray[ 1 ] );

            //baseからの再生処理
            PlayerPrefs.DeleteKey("SuspendBGMInfo"); // 使い終わったデータを削除

            // 導入のBGMで再生が終了したかどうか
            bool isEndPlayIntroduction = false;
            // BGMステートタイプ取得
            SoundController.BGM_TYPE oldBgmType = SoundController.GetBgmType( suspendInfoArray[ 0 ] ,out isEndPlayIntroduction);
			
            // 再生するか分からないので、現在の設定を上書き
            SceneMaster curSceneMaster = null;
            // curSceneMaster is read right after the request, so this relies on GetSceneMaster
            // calling back before it returns; otherwise GetBgmType receives null.
            string curSceneName = GameModel.Current.SceneChanger.SceneNameOfNow;
            GameModel.Current.Master.GetSceneMaster(curSceneName, (master) => curSceneMaster = master);
            SoundController.BGM_TYPE nextBgmType = SoundController.GetBgmType(curSceneMaster);
            // If the current scene wants a different BGM type, and that type is not BGM_TYPE_MAX,
            // the scene's BGM starts instead; otherwise the saved clip resumes.
            if (nextBgmType != SoundController.BGM_TYPE.BGM_TYPE_MAX && oldBgmType != nextBgmType) {
                // GameModelの最初に通らないケースだとプレイする曲を更新できていないので、更新する
                SoundController.PlayGameBgm(nextBgmType, true);
            }
            else {
                // 古いBGMで再生処理
                this.PlayFadeInBGM(null, suspendInfoArray[ 0 ] , DefaultFadeInSeconds, suspendBgmTimeSamples, isEndPlayIntroduction);
                // The saved clip resumes at its saved sample with a fade-in. isEndPlayIntroduction
                // doubles as the loop flag, so a resumed loop part loops, while a resumed
                // introduction plays once and gets the loop part queued behind it.
                if(isEndPlayIntroduction == false){
                    // 導入曲を再生している場合は、ループ設定の曲も次再生予定に設定
                    SoundController.SetToPlayLoopBGMNext(oldBgmType);
                }
            }
        }
    }
}
