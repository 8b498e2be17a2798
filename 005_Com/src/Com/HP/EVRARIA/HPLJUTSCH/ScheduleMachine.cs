namespace Com.HP.EVRARIA.HPLJUTSCH
{    
}
