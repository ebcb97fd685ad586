drop table if exists T_Jckhxx;
create table T_Jckhxx(Id text,fplxdm text,ghdwsbh text,ghdwmc text,ghdwdzdh text,ghdwyhzh text,VersionCode datetime);
drop table if exists T_Jcspml;
create table T_Jcspml(Id text,spmc text,fplxdm text,sl text,hsbz int,spsm text,ggxh text,dw text,spbm text,zxbm text,yhzcbs text,slbs text,zzstsgl text,VersionCode datetime);
delete from T_JdcJcspml;
