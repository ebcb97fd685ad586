drop table if exists T_RegSkpxx;
create table T_RegSkpxx(Id text,skpbh text,nsrsbh text,nsrmc text,swjgdm text,swjgmc text,fplxdm text,dqsz datetime,qysj datetime,bbh text,kpjh int,qylx text,blxx text,qtkzxx text,returncode text,returnmsg text,sftb bit,tbsj datetime,VersionCode datetime,skpkl text,keypwd text,zcsjbbh text,zcsj text,svrIp text,svrPort text,sqm text,dqsj datetime,qykhhzh text,qydzdh text,ProductCode text,RunType int);
create table if not exists T_Yhcs(Id text,Skpkl text,keypwd text,gxrq datetime,sftb bit,tbsj datetime,VersionCode datetime);
create table if not exists T_Jckhxx(Id text,ghdwsbh text,ghdwmc text,ghdwdzdh text,ghdwyhzh text,VersionCode datetime);
create table if not exists T_Jcspml(Id text,spmc text,sl text,hsbz int,spsm text,spbm text,zxbm text,yhzcbs text,slbs text,zzstsgl text,VersionCode datetime);
create table if not exists T_JdcJcspml(Id text,cllx text,fplxdm text,spbm text,zxbm text,cpxh text,dw text,zzstsgl text,yhzcbs text,slbs text,sftb bit,tbsj datetime,VersionCode datetime);
