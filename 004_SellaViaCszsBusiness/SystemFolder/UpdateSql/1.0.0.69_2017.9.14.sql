alter table T_Fp005 add column qdbz text;
