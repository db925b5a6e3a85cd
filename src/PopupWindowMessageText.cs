/*
 * Popup texts for string.Format: {0} and {1} take numbers, and \n breaks the line.
 */
using UnityEngine;

public class PopupWindowMessageText   {
	public const string MOVIE_ADVERTISEMENT_REWARD = "動画を見てくれてありがとう\nコインを{0}ゲットだじょ～！！";
	public const string GACHA_SHORTAGE_COIN = "ガチャを引くためのコインが\n不足しています({0}/{1}コイン)";
}
