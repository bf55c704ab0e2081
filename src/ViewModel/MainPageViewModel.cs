/*
 * Tap-tempo view model. Each Tap after the first turns the time since the previous tap into BPM
 * and stores it in a 32-slot ring buffer. It then publishes the latest value and averages of the
 * last 8, 16 and 32 taps. The stopwatch carries timing between taps, and Reset clears the buffer,
 * stopwatch and shown tempos so the next Tap starts over.
 */
using BpmMeasure.Helpers;
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace BpmMeasure.ViewModel
{

    class MainPageViewModel : BindableBase
    {
        private uint _Bpm1;
        public uint Bpm1 { get => _Bpm1; set => SetProperty(ref _Bpm1, value); }
        private uint _Bpm2;
        public uint Bpm2 { get => _Bpm2; set => SetProperty(ref _Bpm2, value); }
        private uint _Bpm3;
        public uint Bpm3 { get => _Bpm3; set => SetProperty(ref _Bpm3, value); }
        private uint _Bpm4;
        public uint Bpm4 { get => _Bpm4; set => SetProperty(ref _Bpm4, value); }

        private uint _Msec;
        public uint Msec { get => _Msec; set => SetProperty(ref _Msec, value); }
        public ICommand Tap { get; private set; }
        public ICommand Reset { get; private set; }
        private Stopwatch _stopwatch;
        private RingBuffer<uint> _BpmBuffer;
        public MainPageViewModel()
        {
            _BpmBuffer = new RingBuffer<uint>(32);
            _stopwatch = new Stopwatch();
            Tap = new SimpleCommand(() =>
            {
                // A stopped stopwatch means there was no earlier tap: the first Tap only clears
                // Bpm1 and starts timing.
                if (_stopwatch.IsRunning)
                {
                    Msec = (uint)_stopwatch.ElapsedMilliseconds;
                    // Interval to tempo, e.g. 500 ms gives 60000 / 500 = 120 BPM; a 0 ms interval
                    // gives none, so that tap is passed over and timing goes on from the earlier tap.
                    if (Msec == 0) return;
                    uint Bpm = (60000 / Msec);
                    _BpmBuffer.Enqueue(Bpm);
                    // Dequeue returns the value just enqueued, so the buffer never fills, while
                    // the array keeps the history the averages read.
                    Bpm1 = _BpmBuffer.Dequeue();
                    Bpm2 = CalcAvarage(_BpmBuffer, 8);
                    Bpm3 = CalcAvarage(_BpmBuffer, 16);
                    Bpm4 = CalcAvarage(_BpmBuffer, 32);
                    // The next interval is measured from this tap.
                    _stopwatch.Restart();
                    return;
                }
                Bpm1 = 0;
                _stopwatch.Start();
            });
            Reset = new SimpleCommand(() =>
             {
                 // Zeroed slots make each average return 0 until enough new taps arrive.
                 _BpmBuffer.Reset(0);
                 _stopwatch.Stop();
                 _stopwatch.Reset();
                 Bpm1 = Bpm2 = Bpm3 = Bpm4 = 0;
             });
        }
        private uint CalcAvarage(RingBuffer<uint> buffer)
        {
            uint count = 0;
            uint num = 0;
            foreach (uint curr in buffer.Buffer)
            {
                num += curr;
                if (curr > 0) count++;
            }
            return (count == 0 ? 0 : num / count);
        }
        /// <summary>
        /// Averages the newest count entries, walking back from the write cursor. Any zero slot
        /// means fewer taps than count, so the result is 0: with 5 taps since Reset, the 8-tap
        /// average is 0.
        /// </summary>
        private uint CalcAvarage(RingBuffer<uint> buffer, uint count)
        {
            uint dataCount = 0;
            uint num = 0;
            for (int i = 0; i < count; i++)
            {
                uint temp = buffer.ReadFromWriteCursor(-i - 1);
                if (temp <= 0)
                {
                    return 0;
                }
                num += temp;
                dataCount++;
            }
            return (dataCount == 0 ? 0 : num / dataCount);
        }
    }
}
