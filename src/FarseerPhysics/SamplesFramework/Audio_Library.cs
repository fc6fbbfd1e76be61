/*
 * Loads an XACT audio engine, a wave bank and a sound bank from fixed file paths, then plays or
 * pauses one named cue kept in the shared cue field.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace FarseerPhysics.SamplesFramework
{
    public class Audio_Library
    {
        public AudioEngine audioEngine;
        public WaveBank waveBank;
        public SoundBank soundBank;
        public Cue cue;

        public Audio_Library(ContentManager Content)
        {
            audioEngine = new AudioEngine("Content\\Win\\audio1.xgs");
            waveBank = new WaveBank(audioEngine, "Content\\Win\\Wave sound.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\Win\\Sound Bank.xsb");
        }
        public void playStartSound()
        {
            // Each call fetches a fresh cue and overwrites the field, so stopStartSound only
            // reaches the most recent one and needs this method to have run first.
            cue = soundBank.GetCue("Cube1");
            cue.Play();
        }
        public void stopStartSound()
        {
            // The title menu starts the cue when it loads, so it is set here.
            cue.Pause();
        }
    }
}
