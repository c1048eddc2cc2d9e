/*
 * Stand-in for OggWrapper.dll, the native Windows library the game plays its music with, which
 * can't be had. Written from the calls in ST3/src/OggWrapper.cs, AudioPlayer.playMusic, the
 * music thread (Main.BackgroundMusicThread) and the Game.MusicVolume setter. It decodes Ogg
 * Vorbis with Debian's libvorbisfile and streams it through OpenAL in the context the game made
 * current. The build compiles it with gcc into libOggWrapper.so next to the executable, the name
 * Mono probes for the DllImport "OggWrapper.dll".
 */
#include <pthread.h>
#include <AL/al.h>
#include <vorbis/vorbisfile.h>

#define BUFFER_COUNT 4
#define BUFFER_SIZE 32768

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static OggVorbis_File ogg;
static int open_, ended;
static ALuint source, buffers[BUFFER_COUNT];
static ALenum format;
static long rate;
static double loopPosition;
static float volume = 1.0f;

/* Fills one buffer from the decoder; at the end of the file a looping track seeks back to
   loopPosition seconds. Returns 0 when there is nothing more to play. */
static int stream(ALuint buffer)
{
    static char data[BUFFER_SIZE];
    int size = 0, section, sought = 0;
    while (size < BUFFER_SIZE)
    {
        long read = ov_read(&ogg, data + size, BUFFER_SIZE - size, 0, 2, 1, &section);
        if (read > 0)
        {
            size += read;
            sought = 0;
        }
        else if (read == OV_HOLE)
            continue;
        else if (read == 0 && loopPosition >= 0 && !sought && ov_time_seek(&ogg, loopPosition) == 0)
            sought = 1;
        else
            break;
    }
    if (size == 0)
        return 0;
    alBufferData(buffer, format, data, size, rate);
    return 1;
}

void releaseStream(void)
{
    pthread_mutex_lock(&lock);
    if (open_)
    {
        alSourceStop(source);
        alSourcei(source, AL_BUFFER, 0);
        alDeleteSources(1, &source);
        alDeleteBuffers(BUFFER_COUNT, buffers);
        ov_clear(&ogg);
        open_ = 0;
    }
    ended = 0;
    pthread_mutex_unlock(&lock);
}

/* Plays file (a game path with backslashes) at volumePercentage; a negative loop position plays
   the track once. A missing or unreadable file plays nothing: it is a track that has ended. */
void playMusic(const char *file, float volumePercentage, double loop)
{
    char path[4096];
    int i, queued = 0;
    releaseStream();
    pthread_mutex_lock(&lock);
    ended = 1;
    for (i = 0; file != NULL && file[i] != '\0' && i < (int)sizeof(path) - 1; i++)
        path[i] = file[i] == '\\' ? '/' : file[i];
    path[i] = '\0';
    if (ov_fopen(path, &ogg) == 0)
    {
        vorbis_info *info = ov_info(&ogg, -1);
        format = info->channels == 1 ? AL_FORMAT_MONO16 : AL_FORMAT_STEREO16;
        rate = info->rate;
        loopPosition = loop;
        volume = volumePercentage;
        alGetError();
        alGenSources(1, &source);
        alGenBuffers(BUFFER_COUNT, buffers);
        if (alGetError() != AL_NO_ERROR)
            ov_clear(&ogg);
        else
        {
            open_ = 1;
            ended = 0;
            while (queued < BUFFER_COUNT && stream(buffers[queued]))
                queued++;
            alSourceQueueBuffers(source, queued, buffers);
            alSourcef(source, AL_GAIN, volume);
            alSourcePlay(source);
        }
    }
    pthread_mutex_unlock(&lock);
}

/* Refills the buffers that have been played. False once a track that does not loop has played
   out, which the music thread answers by releasing it (and, after a death, by starting the fade);
   once released, or before any track, nothing has ended, so it is true. */
unsigned char updateBuffers(void)
{
    ALint processed, queued, state;
    ALuint buffer;
    pthread_mutex_lock(&lock);
    if (!open_)
    {
        pthread_mutex_unlock(&lock);
        return !ended;
    }
    alGetSourcei(source, AL_BUFFERS_PROCESSED, &processed);
    while (processed-- > 0)
    {
        alSourceUnqueueBuffers(source, 1, &buffer);
        if (stream(buffer))
            alSourceQueueBuffers(source, 1, &buffer);
    }
    alGetSourcei(source, AL_BUFFERS_QUEUED, &queued);
    alGetSourcei(source, AL_SOURCE_STATE, &state);
    /* A source that ran dry while buffers were still queued is started again. */
    if (queued > 0 && state != AL_PLAYING)
        alSourcePlay(source);
    pthread_mutex_unlock(&lock);
    return queued > 0;
}

void setVolume(float volumePercentage)
{
    pthread_mutex_lock(&lock);
    volume = volumePercentage;
    if (open_)
        alSourcef(source, AL_GAIN, volume);
    pthread_mutex_unlock(&lock);
}

unsigned char playing(void)
{
    ALint state = AL_STOPPED;
    pthread_mutex_lock(&lock);
    if (open_)
        alGetSourcei(source, AL_SOURCE_STATE, &state);
    pthread_mutex_unlock(&lock);
    return state == AL_PLAYING;
}
