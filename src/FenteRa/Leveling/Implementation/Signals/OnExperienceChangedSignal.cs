/*
 * Payload LevelingModel fires after each experience change, carrying the clamped total experience.
 */
namespace FenteRa.Leveling.Implementation.Signals {
    public struct OnExperienceChangedSignal {
        public readonly float experience;

        public OnExperienceChangedSignal(float experience) {
            this.experience = experience;
        }
    }
}
