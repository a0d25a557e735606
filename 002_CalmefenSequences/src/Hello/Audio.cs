/*
 * Provides two static channels, Music and Effects, each backed by a pool of AudioSources on their
 * own GameObjects that survive scene loads. SetupAudio attaches an AudioActionOnStoppedPlaying
 * whose callback returns the source to the pool once playback stops. ResetAudio clears a source
 * for reuse. Each channel tracks a main source for Crossfade.
 */
namespace Hello
{
	using UnityEngine;
	using Hello.Collections;
	

	public class Audio
	{
		#region Audio Channels

		public static Audio.Channel Music;
		public static Audio.Channel Effects;

		static Audio() {
			Music = new Channel("Music", true, 1);
			Music.Volume = 0.6f;
			Effects = new Channel("Effects", true, 8);
		}

		#endregion

		#region Class

		public class Channel
		{
			private bool _mute;
			private bool _dontDestroyOnload;
			private Pool _pool = new Pool();
			private PoolCollection<AudioSource> _audioSourcePool;
			private AudioSource _mainAudioSource;

			public Channel(string pName, bool pDontDestroyOnload, int pPreCreateAmount = 0)
			{
				Name = pName;
				_dontDestroyOnload = pDontDestroyOnload;
				// No prefab is given, so new sources come from CreateAudio; SetupAudio and
				// ResetAudio are passed to the pool as its hooks for preparing and clearing a
				// source.
				_pool.AddPrefab<AudioSource>(null,"AudioSource", SetupAudio, ResetAudio, CreateAudio, pPreCreateAmount);
				_audioSourcePool = _pool.GetPoolCollection<AudioSource> ("AudioSource");

			}

			public string Name { get; private set; }

			public bool Mute
			{ 
				get{return _mute;}
				set
				{ 
					// Only sources in use are updated here; the others pick up the flag in
					// SetupAudio and ResetAudio.
					_mute = value;
					for(int a = 0; a < _audioSourcePool.InUse.Count; a++){
						_audioSourcePool.InUse[a].mute = _mute;
					}
				}
			}

			public void FadeOutAndReturnActive(float duration)  {
				// Each in-use source fades to silence over duration and is returned to the pool
				// when its own fade completes.
				_audioSourcePool.InUse.ForEach ((AudioSource x) => {
					x.gameObject.GetOrAddComponent<AudioFade>().FadeTo(0f, duration,  (AudioSource pSource)=>{
						this.Return(x);	
					});
				});
			}

			public AudioSource GetAudioSourceByClip(AudioClip pAudioClip) {
				for(int a = 0; a < _audioSourcePool.InUse.Count; a++){
					if(_audioSourcePool.InUse[a].clip == pAudioClip) {
						return _audioSourcePool.InUse[a];
					}
				}
				return null;
			}

			public float Volume = 1;

			private void SetupAudio(AudioSource source, PoolCollection<AudioSource> pool)
			{
				// A source takes the channel's Volume when it is set up, so a later change to
				// Volume reaches only sources set up afterwards.
				source.volume = Volume;
				source.mute = _mute;
				source.name = "AudioSource[" + Name + "]";
				source.gameObject.SetActive(true);

				var action = source.gameObject.GetOrAddComponent<AudioActionOnStoppedPlaying>();
				action.CallbackOnStoppedPlaying = () => {
					pool.Return(source);
				};
			}

			private void ResetAudio(AudioSource source)
			{

				source.clip = null;
				source.mute = _mute;
				source.pitch = 1;
				source.volume = Volume;
				source.loop = false;
				source.name = "AudioSource[" + Name + "] Free";
			}

			private AudioSource CreateAudio(AudioSource pPrefab)
			{
				AudioSource source = CreateAudioSourceGameObject();

				if (_dontDestroyOnload)
				{
					UnityEngine.Object.DontDestroyOnLoad(source);
				}
				return source;
			}

			private AudioSource CreateAudioSourceGameObject() {

				GameObject audioObject = new GameObject("AudioSource");
				audioObject.SetActive(false);
				if (_dontDestroyOnload)
				{
					UnityEngine.Object.DontDestroyOnLoad(audioObject);
				}
				return audioObject.AddComponent<AudioSource>();
				
				
			}

			private void Return(AudioSource pSource){
				_audioSourcePool.Return(pSource);
			}

			public AudioSource Play(AudioClip pClip, float pDelay = 0){
				AudioSource source = GetOrCreateAudioSource();
				source.clip = pClip;
				if(pDelay>0){
					source.PlayDelayed(pDelay);
				}else {
					source.Play();
				}
				return source;
			}

			public AudioSource PlayOneShot(AudioClip pAudioClip){
				AudioSource source = GetOrCreateAudioSource();
				source.PlayOneShot(pAudioClip);
				return source;
			}

			public AudioSource Crossfade(AudioClip audioClip, float duration, float pToVolume) {
				// A main source already returned to the pool, e.g. once its clip ended, is not faded
				// and returned again.
				if(_mainAudioSource != null && !_audioSourcePool.InUse.Contains(_mainAudioSource)) {
					_mainAudioSource = null;
				}
				// Guarantees a main source exists for the fade-out branch below; the source taken
				// here becomes the main one.
				if(_mainAudioSource == null) {
					GetOrCreateAudioSource ();
				}

				// If the clip is already on an in-use source, that source fades to the target and
				// restarts if stopped, and the main source is left untouched.
				AudioSource fromSource = GetAudioSourceByClip(audioClip);
				if(fromSource!=null) {
					fromSource.gameObject.GetOrAddComponent<AudioFade>().FadeTo(this.Volume * pToVolume, duration);
					if(!fromSource.isPlaying) {
						fromSource.Play();
					}
					return fromSource;
				}
				else {
					// The old main source is detached first so that the GetOrCreateAudioSource
					// call below makes the new source the main one.
					AudioSource oldSource = _mainAudioSource;
					_mainAudioSource = null;
					oldSource.gameObject.GetOrAddComponent<AudioFade>().FadeTo(0, duration, (AudioSource pSource)=>{
						this._pool.Return<AudioSource>(oldSource, "AudioSource");
					});
				}
				
				AudioSource source = GetOrCreateAudioSource();
				// Starts silent and rises to Volume times pToVolume: Music's 0.6 with a pToVolume
				// of 0.5 fades in to 0.3.
				source.volume = 0;
				source.clip = audioClip;				
				
				source.gameObject.GetOrAddComponent<AudioFade>().FadeTo(this.Volume * pToVolume, duration);
				source.Play();
				return source;
			}

			public void Dispose() {
				Debug.Log("Dispose Audio.Channel " + this.Name);
				// Destroys the GameObjects of both free and in-use sources, then removes the pool
				// entry.
				if(_pool != null) {
					_pool.GetPoolCollection<AudioSource>("AudioSource").Free.ForEach(DestroyAudio);
					_pool.GetPoolCollection<AudioSource>("AudioSource").InUse.ForEach(DestroyAudio);
					_pool.RemovePoolCollection<AudioSource>("AudioSource");
				}
			}

			private void DestroyAudio(AudioSource x) {
				x.volume = 0;
				x.loop = false;
				UnityEngine.Object.Destroy(x.gameObject);
			}
			

			private AudioSource GetOrCreateAudioSource() {
				AudioSource source = _pool.GetOrCreate<AudioSource>("AudioSource");
				// The first source taken while no main source is set becomes the main one used by
				// Crossfade.
				if(_mainAudioSource == null) {
					_mainAudioSource = source;
				}
				return source;
			}
		}

		#endregion

	}
}
