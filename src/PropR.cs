/// <summary>
/// One kind of gear item. damage is the rounds left on the item in use.
/// </summary>
public class PropR {
	public const int fullDamage = 5;
	
	public int id;
	public PropsClassify pc;
	public string name;
	public string desc;
	public string spriteName;
	public int price;
	public int count;
	public int damage = fullDamage;
	
	public PropR(int id, PropsClassify pc, string name, string desc, string spriteName, int price){
		this.id = id;
		this.pc = pc;
		this.name = name;
		this.desc = desc;
		this.spriteName = spriteName;
		this.price = price;
	}
	
	public int getCount(){
		return count;
	}
	
	// bSave asks for the value to be stored at once; nothing outlives the run here.
	public void setCount(int count, bool bSave){
		// Using one item up starts the next one at full durability.
		if(count < this.count){
			damage = fullDamage;
		}
		this.count = count;
	}
	
	public int getDamage(){
		return damage;
	}
	
	public void setDamage(int damage, bool bSave){
		this.damage = damage;
	}
}
