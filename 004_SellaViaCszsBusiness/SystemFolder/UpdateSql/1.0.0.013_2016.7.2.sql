delete from T_Jckhxx where rowid not in (select min(rowid) from T_Jckhxx group by ghdwmc);
