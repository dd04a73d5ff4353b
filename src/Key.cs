/*
 * Named string constants for stored settings (sound, scores, user, save data, hearts, time, player
 * indices), so every reader and writer uses the same key text.
 */
using UnityEngine;

public class Key {
	public const string KEY_SOUND_ON_OFF = "KEY_SOUND_ON_OFF";
	public const string KEY_SOUND_VOL = "KEY_SOUND_VOL";

	public const string KEY_SCORE = "KEY_SCORE";
	public const string KEY_SCORE_H = "KEY_SCORE_H";

	public const string KEY_USER = "KEY_USER";
    public const string KEY_FIRST = "KEY_FIRST";
    public const string KEY_SAVE = "KEY_SAVE";
    public const string KEY_SAVE_DATA = "KEY_SAVE_DATA";
    public const string KEY_SAVE_HEART = "KEY_SAVE_HEART";
	public const string KEY_SAVE_TIME = "KEY_SAVE_TIME";

	public const string KEY_INDEX_PLAYER = "KEY_INDEX_PLAYER";
	public const string KEY_INDEX_PLAYER_AI = "KEY_INDEX_PLAYER_AI";
}
