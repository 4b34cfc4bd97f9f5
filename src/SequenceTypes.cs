/*
 * A flags enum of sequence step kinds, each a distinct power of two from 1 to 131072, so kinds
 * combine bitwise and no member is zero.
 */
using System;

[Flags]
public enum SequenceTypes
{
    Fade = 1,
    Fly = 2,
    Move = 4,
    Scale = 8,
    Rotate = 16,
    Show = 32,
    Hide = 64,
    Animation = 128,
    Sequence = 256,
    Particle = 512,
    Wait = 1024,
    Event = 2048,
    Shake = 4096,
    Punch = 8192,
    ResetPosition = 16384,
    ResetRotation = 32768,
    ResetScale = 65536,
    Color = 131072
}
