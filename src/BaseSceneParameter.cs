/*
 * Gives every parameter type an IValidator implementation whose default check accepts anything.
 */
using UnityEngine;

public class BaseSceneParameter : IValidator {
	// 汎用バリデーションメソッド
	public virtual void Validate() {
		// サブクラスはオーバーライドして処理を定義する
	}
}
